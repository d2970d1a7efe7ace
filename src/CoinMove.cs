/*
 * Flies the object toward the LevelScore-tagged object at 20 units per second. It destroys the
 * object once it is level with or above that object's height.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityEngine.UI;
using Holoville.HOTween;
[Serializable]
public class CoinMove : MonoBehaviour
{
    public virtual void  Update()
    {
        GameObject target = GameObject.FindGameObjectWithTag("LevelScore");
        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * 20f);
        Debug.Log(Vector3.Distance(target.transform.position, transform.position));
        // Removed once it has risen to the target's height.
        if (target.transform.position.y <= transform.position.y)
            Destroy(transform.gameObject);
    }

    public virtual void  Main()
    {
    }
}
