/*
 * Waits three seconds after the scene starts, then loads the LevelSelection scene, with Start
 * running as a coroutine.
 */
using UnityEngine;
using System.Collections;
using System;
[Serializable]
public class NextScreen : MonoBehaviour
{
    public virtual IEnumerator  Start()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel("LevelSelection");
    }

    public virtual void  Update()
    {
    }

    public virtual void  Main()
    {
    }
}
