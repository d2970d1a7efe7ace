/*
 * Shows a 3, 2, 1, Go countdown on this object's TextMesh, a second per step, then blanks the text
 * and sets the static startGame flag.
 */
using UnityEngine;
using System.Collections;
using System;
[Serializable]
public class OneTwoThree : MonoBehaviour
{
    [System.NonSerialized]
    public static bool startGame;

    string countdown = "3";

    public virtual IEnumerator  Start()
    {
        countdown = "3";
        yield return new WaitForSeconds(1);
        countdown = "2";
        yield return new WaitForSeconds(1);
        countdown = "1";
        yield return new WaitForSeconds(1);
        countdown = "Go";
        yield return new WaitForSeconds(1);
        countdown = string.Empty;
        // This is set only after the text is cleared, four seconds in.
        startGame = true;
    }

    public virtual void  Update()
    {
        ((TextMesh)GetComponent(typeof(TextMesh))).text = countdown;
    }

    public virtual void  Main()
    {
    }
}
