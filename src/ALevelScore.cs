using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the score in a TextMesh and counts it up one point per half second after isScored is set,
/// storing it in PlayerPrefs "CurrentScore".
/// </summary>
public class ALevelScore : MonoBehaviour
{
	public int counter = 0;
	private int rollStep = 0;
	
	public static bool isScored = false;
	private bool isRolling = false;
	
	private TextMesh t;
	public int Score;
	private int temp = 0;
	private int nCurrent = 0;

	void Start () {
		t = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		t.text = "0";
		Score = int.Parse(t.text);
		t.text = Mathf.Round(rollStep).ToString();
		t.renderer.material.color = Color.black;
		PlayerPrefs.SetInt("CurrentScore", 0);
	}
	
	/// <summary>
	/// rollScore starts once while isScored stays true; isRolling keeps a second copy from
	/// starting until it ends.
	/// </summary>
	void FixedUpdate () {
		if(isScored){
			if(!isRolling)
				StartCoroutine("rollScore");
		}
		else{
			StopCoroutine("rollScore");
		}
	}

	IEnumerator rollScore () {
		isRolling = true;
		rollStep = 1;
		nCurrent += counter;
		PlayerPrefs.SetInt("CurrentScore", nCurrent);
		// rollStep starts at 1, so a counter of N adds N-1 points; zero or one adds none.
		while (rollStep < counter) {
			print ("Scored");
			Score = Score + 1;
			PlayerPrefs.SetInt("CurrentScore", Score);
			t.text = Score.ToString ();
			rollStep++;
			yield return new WaitForSeconds (0.5f);
		}
		rollStep = 1;
		isRolling = false;
		isScored = false;
	}
}
