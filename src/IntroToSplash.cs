/*
 * Waits one second after the scene starts, then loads the SplashScreen scene, with Start running
 * as a coroutine.
 */
using UnityEngine;
using System.Collections;
using System;
[Serializable]
public class IntroToSplash : MonoBehaviour
{
    public virtual IEnumerator  Start()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel("SplashScreen");
    }

    public virtual void  Update()
    {
    }

    public virtual void  Main()
    {
    }
}
