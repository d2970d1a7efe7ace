using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Score1 : MonoBehaviour {

    [NonSerialized]
    public static int counter;
    public int test;
    [NonSerialized]
    public static bool isScored;
    private bool isRolling;

    public void Start() {
	
		counter = 0;
		test = 0;
	}
	
	public void Update () {
        if(isScored && !isRolling)
		StartCoroutine("rollScore");
	}
	
	public IEnumerator rollScore()
	{
        isRolling = true;
        // Counts test up to counter, one step every 10 seconds, shown as four digits (7 as 0007),
        // then clears isScored. isRolling keeps Update from starting a second copy meanwhile.
        while (test <= counter)
        {
            print("Scored");
            guiText.text = test.ToString("0000");
			test++;
			yield return new WaitForSeconds(10);

           
        }
            isRolling = false;
            isScored = false;
	}

    public void Main()
    {
    }
    }
