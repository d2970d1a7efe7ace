/*
 * Drives a level-selection screen: it keeps per-level lock flags and the coin balance in
 * PlayerPrefs, lets the player tap level panels, buy locked levels with coins, page through the
 * panels and move on to the next scene. Start must run first; it seeds PlayerPrefs, calls
 * LevelTable to fill in the lock flags, then finds and hides the popups, selection marks and
 * buttons that Update later toggles. Update handles all input by raycasting from the mouse. On
 * press it grays the hit object and saves its color in startColor; on release it restores that
 * color and performs the action. MovePlayerNext and MovePlayerPrev slide every panel in
 * CurrentLevel sideways with iTween.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LevelSelectionUI : MonoBehaviour
{
	/// <summary>
	/// GameManager component fetched from the MainCamera-tagged object in Start. Its
	/// isIntertitialActivate flag is set true when a level is picked and false on Next.
	/// </summary>
	private GameManager AdmobInit;


	/// <summary>
	/// Renderer of the collider hit by the latest press or release raycast; its material's _Color
	/// is grayed on press and restored on release.
	/// </summary>
	public Renderer hitRenderer;

	/// <summary>
	/// Material color saved at mouse press and written back at release. There is one shared slot,
	/// so a release restores whatever the last press captured, even if the pointer has moved to
	/// another object.
	/// </summary>
	public Color startColor;

	public object isSFX;

	public GameObject tapSoundPrefab;

	/// <summary>
	/// Panels that MovePlayerNext and MovePlayerPrev slide. Its Count also bounds the lock loops in
	/// Start and LevelTable and the paging index currentValue, which runs from 0 to Count - 1.
	/// </summary>
	public List<GameObject> CurrentLevel;

	public List<GameObject> UIPosition;

	public object isLevel;

	public GameObject selected;

	/// <summary>
	/// Index of the panel currently in view. It starts at 0, is changed only by Next and Prev, and
	/// decides which paging buttons are shown.
	/// </summary>
	public int currentValue;

	public int movePos;

	public GameObject prevButton;

	public GameObject nextButton;

	/// <summary>
	/// Set by any press over a Level1 to Level6 collider and never cleared here. NextScene only
	/// loads the next scene while it is true.
	/// </summary>
	public bool levelSelected;

	public GameObject NotSelected;

	public GameObject Level1Selected;

	public GameObject Level2Selected;

	public GameObject Level3Selected;

	public GameObject Level4Selected;

	public GameObject Level5Selected;

	public GameObject Level6Selected;

	public GameObject LockObject;

	/// <summary>
	/// Prices for six levels at indexes 0 to 5. Start reads all six entries, so the inspector list
	/// needs at least six or Start throws.
	/// </summary>
	public List<int> LevelCost;

	public int levelValue;

	public GameObject buyBut;

	/// <summary>
	/// Coin balance read from PlayerScore in Start and compared against the price text on each
	/// purchase.
	/// </summary>
	public int totalCoin;

	public GameObject unlockPopUp2;

	public GameObject UnLocked2;

	public GameObject unlockPopUp3;

	public GameObject UnLocked3;

	public GameObject unlockPopUp4;

	public GameObject UnLocked4;

	public GameObject unlockPopUp5;

	public GameObject UnLocked5;

	public GameObject unlockPopUp6;

	public GameObject UnLocked6;

	public TextMesh textCurrent;

	public GameObject tScore;

	public GameObject Lock2Button;

	public GameObject Lock3Button;

	public GameObject Lock4Button;

	public GameObject Lock5Button;

	public GameObject Lock6Button;

	public GameObject lockObj;

	public virtual void Start()
	{
		// Overwrites PlayerScore with 50000 on every start, so the balance used for purchases
		// begins there each time the scene loads.
		PlayerPrefs.SetInt("PlayerScore", 50000);

		// Costs are copied into the Level1Cost to Level6Cost keys on every start; nothing in this
		// class reads them back.
		PlayerPrefs.SetInt("Level1Cost", LevelCost[0]);
		PlayerPrefs.SetInt("Level2Cost", LevelCost[1]);
		PlayerPrefs.SetInt("Level3Cost", LevelCost[2]);
		PlayerPrefs.SetInt("Level4Cost", LevelCost[3]);
		PlayerPrefs.SetInt("Level5Cost", LevelCost[4]);
		PlayerPrefs.SetInt("Level6Cost", LevelCost[5]);

		// LevelTable must run before the loop below so that levels have a stored flag. "True"
		// means locked and "False" means unlocked.
		LevelTable();

		// Shows the lock overlay named LockN for each level whose stored flag is "True" and hides
		// it otherwise. GameObject.Find only returns active objects, so every LockN must be active
		// in the scene when this runs.
		for (int i = 1; i <= CurrentLevel.Count; i++)
		{
			string level = "Level" + i;

			string lValue = PlayerPrefs.GetString(level);

			string lockValue = "Lock" + i;

			lockObj = GameObject.Find(lockValue);

			Debug.Log(".....>>>>>>>>>>>>........ : " + lValue);

			if (lValue == "True")


				lockObj.SetActive(true);

			else


				lockObj.SetActive(false);
		}

		//unlock pop up
		unlockPopUp2 = GameObject.Find("Lock2PopUp");
		// Each popup and banner is found before it is hidden, because GameObject.Find cannot find
		// inactive objects. The references kept here are what Update toggles later.
		unlockPopUp2.SetActive(false);

		UnLocked2 = GameObject.Find("UnLocked2");
		UnLocked2.SetActive(false);

		unlockPopUp3 = GameObject.Find("Lock3PopUp");
		unlockPopUp3.SetActive(false);

		UnLocked3 = GameObject.Find("UnLocked3");
		UnLocked3.SetActive(false);

		unlockPopUp4 = GameObject.Find("Lock4PopUp");
		unlockPopUp4.SetActive(false);

		UnLocked4 = GameObject.Find("UnLocked4");
		UnLocked4.SetActive(false);

		unlockPopUp5 = GameObject.Find("Lock5PopUp");
		unlockPopUp5.SetActive(false);

		UnLocked5 = GameObject.Find("UnLocked5");
		UnLocked5.SetActive(false);

		unlockPopUp6 = GameObject.Find("Lock6PopUp");
		unlockPopUp6.SetActive(false);

		UnLocked6 = GameObject.Find("UnLocked6");
		UnLocked6.SetActive(false);

		// Prev starts hidden because currentValue is 0; Update re-evaluates both paging buttons
		// every frame.
		prevButton = GameObject.FindGameObjectWithTag("Prev");
		nextButton = GameObject.FindGameObjectWithTag("Next");
		prevButton.SetActive(false);

		// Looks up the component by its type name string; the cast throws if the component found
		// is not a GameManager.
		AdmobInit = (GameManager)GameObject.FindGameObjectWithTag("MainCamera").GetComponent("GameManager");



		// Selection marks under LV1 to LV6 start hidden; releasing a level panel shows its own
		// mark.
		Level1Selected = GameObject.Find("LV1/Selected");
		Level1Selected.SetActive(false);

		Level2Selected = GameObject.Find("LV2/Selected");
		Level2Selected.SetActive(false);

		Level3Selected = GameObject.Find("LV3/Selected");
		Level3Selected.SetActive(false);

		Level4Selected = GameObject.Find("LV4/Selected");
		Level4Selected.SetActive(false);

		Level5Selected = GameObject.Find("LV5/Selected");
		Level5Selected.SetActive(false);

		Level6Selected = GameObject.Find("LV6/Selected");
		Level6Selected.SetActive(false);

		// Warning shown when NextScene is released before any level panel has been pressed.
		NotSelected = GameObject.Find("NotSelected");
		NotSelected.SetActive(false);

		buyBut = GameObject.Find("Buy");


		totalCoin = PlayerPrefs.GetInt("PlayerScore");

		Debug.Log("Total Coin...>>>>>>>>>>>>>...... : " + totalCoin);

		totalCoin = PlayerPrefs.GetInt("PlayerScore");


		Lock2Button = GameObject.Find("Lock2");
		Lock3Button = GameObject.Find("Lock3");
		Lock4Button = GameObject.Find("Lock4");
		Lock5Button = GameObject.Find("Lock5");
		Lock6Button = GameObject.Find("Lock6");
	}

	public virtual void Update()
	{
		// Casts from the mouse through the main camera for up to 100 units. The press block and
		// the release block each cast again along the same ray.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();

		// Press phase: only runs on the frame the button goes down while a collider is under the
		// pointer.
		if (Physics.Raycast(ray, out hit, 100) && Input.GetMouseButtonDown(0))
		{
			// Hides the UnLockedN banner of each level whose flag is "False" (already unlocked),
			// so a banner shown after a purchase disappears at the next press.
			string l2 = PlayerPrefs.GetString("Level2");

			if (l2 == "False")
				UnLocked2.SetActive(false);

			string l3 = PlayerPrefs.GetString("Level3");

			if (l3 == "False")
				UnLocked3.SetActive(false);

			string l4 = PlayerPrefs.GetString("Level4");

			if (l4 == "False")
				UnLocked4.SetActive(false);

			string l5 = PlayerPrefs.GetString("Level5");

			if (l5 == "False")
				UnLocked5.SetActive(false);

			string l6 = PlayerPrefs.GetString("Level6");

			if (l6 == "False")
				UnLocked6.SetActive(false);
			
			
			// The gray color is press feedback only; the release block restores it from
			// startColor.
			hitRenderer = hit.collider.renderer;


			// Pressing any level panel sets levelSelected, which is what later lets NextScene
			// proceed.
			if (hit.collider.name == "Level1")
			{
				levelSelected = true;

				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.name == "Level2")
			{
				levelSelected = true;
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.name == "Level3")
			{
				levelSelected = true;
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.name == "Level4")
			{
				levelSelected = true;
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.name == "Level5")
			{
				levelSelected = true;
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.name == "Level6")
			{
				levelSelected = true;
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			// The remaining buttons get the same gray press feedback without changing any state.
			if (hit.collider.name == "BackToMain")
			{
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.name == "Buy2")
			{
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.name == "Buy3")
			{
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.name == "Buy4")
			{
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.name == "Buy5")
			{
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.name == "Buy6")
			{
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			// Next, Prev and NextScene are matched by tag here, while the release block matches
			// NextScene by name.
			if (hit.collider.tag == "Next")
			{
				startColor = hitRenderer.material.GetColor("_Color");

				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.tag == "NextScene")
			{
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

			if (hit.collider.tag == "Prev")
			{
				startColor = hitRenderer.material.GetColor("_Color");
				hitRenderer.material.SetColor("_Color", Color.gray);
			}

		}

		// Release phase: acts on whatever collider is under the pointer now, which need not be the
		// one that was pressed.
		if (Physics.Raycast(ray, out hit, 100) && Input.GetMouseButtonUp(0))
		{
			hitRenderer = hit.collider.renderer;



			// A Level1 release hides NotSelected and Level2's mark, shows Level1's mark, stores 1
			// under the Level key and asks GameManager for an interstitial.
			if (hit.collider.name == "Level1")
			{
				NotSelected.SetActive(false);
				Level2Selected.SetActive(false);

				Level1Selected.SetActive(true);

				PlayerPrefs.SetInt("Level", 1);
				isLevel = PlayerPrefs.GetString("Level");

				hitRenderer.material.SetColor("_Color", startColor);
				int sLevel = PlayerPrefs.GetInt("Level");



				Debug.Log("....&&&&&&&&&&&&&&&&&&.................. sLevel ." + sLevel);


				AdmobInit.isIntertitialActivate = true;

			}

			// Each later level hides the marks of lower-numbered levels and NotSelected, shows its
			// own mark and stores its number under Level. Marks of higher-numbered levels are left
			// as they are.
			if (hit.collider.name == "Level2")
			{
				Level1Selected.SetActive(false);
				NotSelected.SetActive(false);

				Level2Selected.SetActive(true);

				isLevel = PlayerPrefs.GetString("Level");

				hitRenderer.material.SetColor("_Color", startColor);

				PlayerPrefs.SetInt("Level", 2);

				AdmobInit.isIntertitialActivate = true;
			}

			if (hit.collider.name == "Level3")
			{
				Level1Selected.SetActive(false);
				Level2Selected.SetActive(false);
				NotSelected.SetActive(false);

				Level3Selected.SetActive(true);

				isLevel = PlayerPrefs.GetString("Level");

				hitRenderer.material.SetColor("_Color", startColor);

				PlayerPrefs.SetInt("Level", 3);

				AdmobInit.isIntertitialActivate = true;
			}

			if (hit.collider.name == "Level4")
			{
				Level1Selected.SetActive(false);
				Level2Selected.SetActive(false);
				Level3Selected.SetActive(false);
				NotSelected.SetActive(false);

				Level4Selected.SetActive(true);

				isLevel = PlayerPrefs.GetString("Level");

				hitRenderer.material.SetColor("_Color", startColor);

				PlayerPrefs.SetInt("Level", 4);

				AdmobInit.isIntertitialActivate = true;
			}

			if (hit.collider.name == "Level5")
			{
				Level1Selected.SetActive(false);
				Level2Selected.SetActive(false);
				Level3Selected.SetActive(false);
				Level4Selected.SetActive(false);
				NotSelected.SetActive(false);

				Level5Selected.SetActive(true);

				isLevel = PlayerPrefs.GetString("Level");

				hitRenderer.material.SetColor("_Color", startColor);

				PlayerPrefs.SetInt("Level", 5);

				AdmobInit.isIntertitialActivate = true;

			}

			if (hit.collider.name == "Level6")
			{
				Level1Selected.SetActive(false);
				Level2Selected.SetActive(false);
				Level3Selected.SetActive(false);
				Level4Selected.SetActive(false);
				Level5Selected.SetActive(false);
				NotSelected.SetActive(false);

				Level6Selected.SetActive(true);

				isLevel = PlayerPrefs.GetString("Level");

				hitRenderer.material.SetColor("_Color", startColor);

				PlayerPrefs.SetInt("Level", 6);

				AdmobInit.isIntertitialActivate = true;

			}

			// Purchase of level 2. The price is parsed from the TextMesh on totalCoin2, so
			// int.Parse throws if that text is not a plain integer. Example: a totalCoin of 50000
			// and price text "2000" give a remainCoin of 48000, which is stored in PlayerScore,
			// and Level2 is set to "False" (unlocked).
			if (hit.collider.name == "Buy2")
			{
				tScore = GameObject.Find("totalCoin2");

				textCurrent = (TextMesh)tScore.GetComponent(typeof(TextMesh));


				hitRenderer.material.SetColor("_Color", startColor);

				string cScore = textCurrent.text.ToString();

				int sCoin = int.Parse(cScore);

				Debug.Log("Total Coin ........................." + totalCoin);

				Debug.Log("Score Coin ........................." + sCoin);


				// A balance equal to the price is enough. Otherwise the Lock2PopUp popup is shown
				// and nothing is saved.
				if (totalCoin >= sCoin)
				{
					Debug.Log("Unlocked.........................");
					int remainCoin = totalCoin - sCoin;

					PlayerPrefs.SetString("Level2", "False");

					PlayerPrefs.SetInt("PlayerScore", remainCoin);

					lockObj = GameObject.Find("Lock2");

					lockObj.SetActive(false);

					UnLocked2.SetActive(true);

					unlockPopUp2.SetActive(false);

				}

				else
				{
					unlockPopUp2.SetActive(true);
				}

			}

			// Buy3 to Buy6 repeat the Buy2 steps, each with its own totalCoinN text, LevelN flag,
			// LockN overlay and popups.
			if (hit.collider.name == "Buy3")
			{
				tScore = GameObject.Find("totalCoin3");

				textCurrent = (TextMesh)tScore.GetComponent(typeof(TextMesh));


				hitRenderer.material.SetColor("_Color", startColor);

				string cScore = textCurrent.text.ToString();

				int sCoin = int.Parse(cScore);

				Debug.Log("Total Coin ........................." + totalCoin);

				Debug.Log("Score Coin ........................." + sCoin);


				if (totalCoin >= sCoin)
				{
					Debug.Log("Unlocked.........................");
					int remainCoin = totalCoin - sCoin;

					PlayerPrefs.SetString("Level3", "False");

					PlayerPrefs.SetInt("PlayerScore", remainCoin);

					lockObj = GameObject.Find("Lock3");

					lockObj.SetActive(false);

					UnLocked3.SetActive(true);

					unlockPopUp3.SetActive(false);

				}

				else
				{
					unlockPopUp3.SetActive(true);
				}
			}

			if (hit.collider.name == "Buy4")
			{
				tScore = GameObject.Find("totalCoin4");

				textCurrent = (TextMesh)tScore.GetComponent(typeof(TextMesh));


				hitRenderer.material.SetColor("_Color", startColor);

				string cScore = textCurrent.text.ToString();

				int sCoin = int.Parse(cScore);

				Debug.Log("Total Coin ........................." + totalCoin);

				Debug.Log("Score Coin ........................." + sCoin);


				if (totalCoin >= sCoin)
				{
					Debug.Log("Unlocked.........................");
					int remainCoin = totalCoin - sCoin;

					PlayerPrefs.SetString("Level4", "False");

					PlayerPrefs.SetInt("PlayerScore", remainCoin);

					lockObj = GameObject.Find("Lock4");

					lockObj.SetActive(false);

					UnLocked4.SetActive(true);

					unlockPopUp4.SetActive(false);

				}

				else
				{
					unlockPopUp4.SetActive(true);
				}
			}

			if (hit.collider.name == "Buy5")
			{
				tScore = GameObject.Find("totalCoin5");

				textCurrent = (TextMesh)tScore.GetComponent(typeof(TextMesh));


				hitRenderer.material.SetColor("_Color", startColor);

				string cScore = textCurrent.text.ToString();

				int sCoin = int.Parse(cScore);

				Debug.Log("Total Coin ........................." + totalCoin);

				Debug.Log("Score Coin ........................." + sCoin);


				if (totalCoin >= sCoin)
				{
					Debug.Log("Unlocked.........................");
					int remainCoin = totalCoin - sCoin;

					PlayerPrefs.SetString("Level5", "False");

					PlayerPrefs.SetInt("PlayerScore", remainCoin);

					lockObj = GameObject.Find("Lock5");

					lockObj.SetActive(false);

					UnLocked5.SetActive(true);

					unlockPopUp5.SetActive(false);

				}

				else
				{
					unlockPopUp5.SetActive(true);
				}
			}


			if (hit.collider.name == "Buy6")
			{
				tScore = GameObject.Find("totalCoin6");

				textCurrent = (TextMesh)tScore.GetComponent(typeof(TextMesh));


				hitRenderer.material.SetColor("_Color", startColor);

				string cScore = textCurrent.text.ToString();

				int sCoin = int.Parse(cScore);

				Debug.Log("Total Coin ........................." + totalCoin);

				Debug.Log("Score Coin ........................." + sCoin);


				if (totalCoin >= sCoin)
				{
					Debug.Log("Unlocked.........................");
					int remainCoin = totalCoin - sCoin;

					PlayerPrefs.SetString("Level6", "False");

					PlayerPrefs.SetInt("PlayerScore", remainCoin);

					lockObj = GameObject.Find("Lock6");

					lockObj.SetActive(false);

					UnLocked6.SetActive(true);

					unlockPopUp6.SetActive(false);

				}

				else
				{
					unlockPopUp6.SetActive(true);
				}
			}






			// Loads the scene named LevelSelection through the legacy Application.LoadLevel API.
			if (hit.collider.name == "BackToMain")
			{
				hitRenderer.material.SetColor("_Color", startColor);

				Application.LoadLevel("LevelSelection");
			}

			// Goes on to MainMenu only after a level panel has been pressed; otherwise it shows
			// the NotSelected warning.
			if (hit.collider.name == "NextScene")
			{
				if (levelSelected)
				{
					NotSelected.SetActive(false);
					hitRenderer.material.SetColor("_Color", startColor);

					Application.LoadLevel("MainMenu");
				}

				else
				{
					NotSelected.SetActive(true);
				}




			}

			// Pages forward while currentValue < Count - 1. With six panels, currentValue runs
			// from 0 to 5, and a release at 5 moves nothing but still clears the interstitial
			// flag.
			if (hit.collider.tag == "Next")
			{
				NotSelected.SetActive(false);

				hitRenderer.material.SetColor("_Color", startColor);

				if (currentValue < CurrentLevel.Count - 1)
				{
					MovePlayerNext(currentValue);
					currentValue++;
				}

				AdmobInit.isIntertitialActivate = false;
			}


			// Pages back while currentValue > 0, mirroring the Next branch.
			if (hit.collider.tag == "Prev")
			{
				NotSelected.SetActive(false);

				hitRenderer.material.SetColor("_Color", startColor);

				if (currentValue > 0)
				{
					MovePlayerPrev(currentValue);
					currentValue--;
				}
			}

			Debug.Log("Current Vallue......" + currentValue);

		}




		// Runs every frame, with or without input: Next is hidden on the last panel and Prev on
		// the first.
		if (currentValue == CurrentLevel.Count - 1)

			nextButton.SetActive(false);

		else

			nextButton.SetActive(true);


		if (currentValue == 0)

			prevButton.SetActive(false);

		else

			prevButton.SetActive(true);


		// Escape, which Unity also reports for the Android back key, quits the application.
		if (Input.GetKeyDown(KeyCode.Escape))

			Application.Quit();
		
	}

	/// <summary>
	/// Slides every panel 6 units left over 0.5 seconds so the next panel takes the place of the
	/// current one. The motion depends only on the fixed offset, not on nPlayer or movePos.
	/// </summary>
	public virtual void MovePlayerNext(int nPlayer)
	{
		for (int i = 0; i < CurrentLevel.Count; i++)
		{
			GameObject obj = CurrentLevel[i];
			movePos = movePos * -1;
			iTween.MoveBy(obj, iTween.Hash("x", -6, "y", 0, "z", 0, "time", 0.5f, "delay", 0));
		}
	}

	/// <summary>
	/// Mirror of MovePlayerNext: every panel moves 6 units right over 0.5 seconds. iTween.MoveBy is
	/// relative, so Next followed by Prev returns the panels to their start once both tweens
	/// finish.
	/// </summary>
	public virtual void MovePlayerPrev(int nPlayer)
	{
		for (int i = 0; i < CurrentLevel.Count; i++)
		{
			GameObject obj = CurrentLevel[i];
			movePos = movePos * 1;
			iTween.MoveBy(obj, iTween.Hash("x", 6, "y", 0, "z", 0, "time", 0.5f, "delay", 0));
		}
	}

	/// <summary>
	/// Writes "True" (locked) for each level key that has no stored string and leaves existing
	/// flags untouched. It then forces Level1 to "False" so the first level is always open. Keys
	/// are built from i + 1, so with six panels it checks Level2 through Level7.
	/// </summary>
	public virtual void LevelTable()
	{
		//Default Save
		for (int i = 1; i <= CurrentLevel.Count; i++)
		{
			string level = "Level" + (i + 1);

			string lNo = PlayerPrefs.GetString(level);

			// PlayerPrefs.GetString returns an empty string for a missing key, which is how a
			// level's first run is detected.
			if (lNo == string.Empty || lNo == null)
			{


				PlayerPrefs.SetString(level, "True");
			}
		}

		PlayerPrefs.SetString("Level1", "False");
	}
}
