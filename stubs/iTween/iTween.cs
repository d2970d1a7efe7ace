// Stand-in for the iTween animation library: Hash, and MoveBy moving an object by x, y, z over time after delay, frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 amount;
    float time = 1;
    float delay;
    float elapsed;
    Vector3 moved = Vector3.zero;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>
    /// Moves the object in its own space by x, y and z; tweens on one object add up.
    /// </summary>
    public static void MoveBy(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.amount = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
        tween.time = Number(args, "time", 1);
        tween.delay = Number(args, "delay", 0);
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
            return;
        float done = time > 0 ? Mathf.Clamp((elapsed - delay) / time, 0, 1) : 1;
        transform.Translate(amount * done - moved);
        moved = amount * done;
        if (done >= 1)
            Destroy(this);
    }
}
