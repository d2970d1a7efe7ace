/*
 * Runs a character-selection screen in which a row of character objects scrolls sideways with Prev
 * and Next, each character's lock state lives in PlayerPrefs, characters 2 and 3 can be bought
 * with coins, and the chosen character's index is stored under "Player". Lock state is kept as the
 * strings "True" (locked) and "False" (unlocked) under the keys "Player1" to "PlayerN". Awake
 * writes the costs and seeds the lock table, and Start finds scene objects and shows or hides lock
 * icons to match. Update grays a button on mouse press and acts on mouse release. currentValue
 * tracks which character is in view and drives Prev/Next visibility every frame.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ExamplePrevNext : MonoBehaviour {

    public GameManager AdmobInit;
    public Renderer hitRenderer;
    /// <summary>
    /// Holds the color of the object grayed by the most recent press, so the release handlers can
    /// put that color back.
    /// </summary>
    public Color startColor;
    public object isSFX;
    public GameObject tapSoundPrefab;
    public List<GameObject> CurrentPlayer;
    /// <summary>
    /// Nothing in this class reads or writes this array after it is created.
    /// </summary>
    public UnityScript.Lang.Array ActivatedPlayer = new UnityScript.Lang.Array();
    public GameObject loadObj;
    public object isLock;
    public object isLockObj;
    /// <summary>
    /// Index of the character currently in view, kept between 0 and CurrentPlayer.Count - 1 and
    /// changed only by the Prev and Next handlers.
    /// </summary>
    public System.Int32 currentValue = 0;
    public GameObject selected;
    public TextMesh textPurchaseMessage;
    public GameObject textPurchaseGameObject;
    public TextMesh textPrice;
    public GameObject textPriceGameObject;
    public GameObject LockObject;
    public System.Int32 playerPrice = 0;
    public GameObject prevButton;
    public GameObject nextButton;
    /// <summary>
    /// Awake reads indexes 0 to 2, so a non-empty list needs at least three entries.
    /// </summary>
    public List<System.Int32> PlayerCost;
    public System.Int32 playerValue = 0;
    public GameObject buyBut;
    public System.Int32 totalCoin = 0;
    public GameObject unlock2PopUp;
    public GameObject unlock3PopUp;
    public GameObject UnLocked2;
    public GameObject UnLocked3;
    public TextMesh textCurrent;
    public GameObject tScore;
    public GameObject Lock2Button;
    public GameObject Lock3Button;
    public GameObject lockObj;
    public GameObject player2Price;

    public virtual void Awake()
    {
        // With no costs set, Awake returns before any lookup, and every field it would assign
        // keeps its Inspector value.
        if (PlayerCost.Count == 0)
        {
            return;
        }
        // Runs on every load of the scene, so these keys always hold the Inspector costs rather
        // than earlier stored values.
        PlayerPrefs.SetInt("Player1Cost", PlayerCost[0]);
        PlayerPrefs.SetInt("Player2Cost", PlayerCost[1]);
        PlayerPrefs.SetInt("Player3Cost", PlayerCost[2]);
        // Must run before Start, which reads these lock strings to decide which lock icons to
        // show.
        PlayerTable();
        buyBut = GameObject.Find("Buy");
        totalCoin = PlayerPrefs.GetInt("PlayerScore");
        Debug.Log("Total Coin......... : " + totalCoin);
        tScore = GameObject.Find("totalCoin");
        // textCurrent points at the coin display at first, and the Buy handlers later point it at
        // a price text instead.
        textCurrent = (TextMesh)tScore.GetComponent(typeof(TextMesh));
        totalCoin = PlayerPrefs.GetInt("PlayerScore");
        Lock2Button = GameObject.Find("Lock2");
        Lock3Button = GameObject.Find("Lock3");
        // Every branch of Update that loads another scene sets isIntertitialActivate back to false
        // first; it is set to true only here.
        AdmobInit = (GameManager)GameObject.FindGameObjectWithTag("MainCamera").GetComponent("GameManager");
        AdmobInit.isIntertitialActivate = true;
    }

    public virtual void Start()
    {
        loadObj = GameObject.FindGameObjectWithTag("Loading");
        // Character 1 is forced unlocked again, matching what PlayerTable already wrote.
        PlayerPrefs.SetString("Player1", "False");
        // For each character i, "Lock{i}" is shown when its key is "True" and hidden otherwise;
        // for example, Player2 = "True" leaves Lock2 visible.
        for (var i = 1; i <= CurrentPlayer.Count; i++)
        {
            string playerS = "Player" + i;
            string playerIsLock = PlayerPrefs.GetString(playerS);
            var strLockButton = "Lock" + i;
            // GameObject.Find returns only active objects, so each Lock object must be active when
            // the scene starts or this comes back null.
            GameObject LockObj = GameObject.Find(strLockButton);
            Debug.Log("......................" + LockObj);
            if (playerIsLock == "True")
            {
                LockObj.SetActive(true);
            }
            else
            {
                LockObj.SetActive(false);
            }
            // Hidden on each pass; it is hidden once more after the loop, where a null check
            // guards it.
            loadObj.SetActive(false);
        }
        prevButton = GameObject.FindGameObjectWithTag("Prev");
        nextButton = GameObject.FindGameObjectWithTag("Next");
        if (prevButton != null)
        {
            prevButton.SetActive(false);
        }
        // Each popup and badge is found while it is still active and only then deactivated,
        // because Find could not return it afterward.
        unlock2PopUp = GameObject.Find("Lock2PopUp");
        unlock2PopUp.SetActive(false);
        UnLocked2 = GameObject.Find("UnLocked2");
        UnLocked2.SetActive(false);
        unlock3PopUp = GameObject.Find("Lock3PopUp");
        unlock3PopUp.SetActive(false);
        UnLocked3 = GameObject.Find("UnLocked3");
        UnLocked3.SetActive(false);
        if (loadObj != null)
        {
            loadObj.SetActive(false);
        }
        // Replaces the "Buy" object that Awake stored with the object named "BuyButton".
        buyBut = GameObject.Find("BuyButton");
        totalCoin = PlayerPrefs.GetInt("PlayerScore");
        selected = GameObject.Find("Selected");
        if (selected != null)
        {
            selected.SetActive(false);
        }
        tScore = GameObject.Find("totalCoin");
        totalCoin = PlayerPrefs.GetInt("PlayerScore");
    }

    public virtual void Update()
    {
        // A 100-unit ray from the main camera through the cursor is cast separately for the press
        // and release phases.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();
        // Press phase: a click on any listed button closes both unlock popups, saves the button's
        // color and tints it gray.
        if (Physics.Raycast(ray, out hit, 100) && Input.GetMouseButtonDown(0))
        {
            unlock2PopUp.SetActive(false);
            unlock3PopUp.SetActive(false);
            // Uses the legacy Component.renderer shortcut to reach the hit object's Renderer.
            hitRenderer = hit.collider.renderer;
            if (hit.collider.name == "Ch1")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.tag == "Back")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.tag == "Buy3")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.tag == "Buy2")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.name == "BackToMain")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.tag == "Player1")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.tag == "Play")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.tag == "MainMenu")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }

            if (hit.collider.tag == "Next")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.tag == "Prev")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.name == "Option")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.name == "Help")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.name == "Back")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            if (hit.collider.name == "BackToMain")
            {
                startColor = hitRenderer.material.GetColor("_Color");
                hitRenderer.material.SetColor("_Color", Color.gray);
            }
            Debug.DrawLine(ray.origin, hit.point);
        }
        // Release phase: a new raycast runs, so an action fires only if the button is released
        // over a collider.
        if (Physics.Raycast(ray, out hit, 100) && Input.GetMouseButtonUp(0))
        {
            hitRenderer = hit.collider.renderer;
            if (hit.collider.name == "Ch1")
            {
                // A character can be selected only when its key reads "False"; Ch1, Ch2 and Ch3
                // store 0, 1 and 2 in "Player" and move the Selected marker onto it.
                isLock = PlayerPrefs.GetString("Player1");
                if ((string)isLock == "False")
                {
                    hitRenderer.material.SetColor("_Color", startColor);
                    selected.SetActive(true);
                    selected.transform.position = hit.collider.gameObject.transform.position;
                    PlayerPrefs.SetInt("Player", 0);
                }
            }
            // The price comes from the text of the "player2Price" TextMesh, so Int32.Parse throws
            // if that text is not a plain integer.
            if (hit.collider.name == "Buy2")
            {
                hitRenderer.material.SetColor("_Color", startColor);
                GameObject player2Price = GameObject.Find("player2Price");
                textCurrent = (TextMesh)player2Price.GetComponent(typeof(TextMesh));
                string scoreS = textCurrent.text.ToString();
                System.Int32 score = System.Int32.Parse(scoreS);
                Debug.Log("Total Coin ........................." + totalCoin);
                Debug.Log("Score Coin ........................." + score);
                // Example: totalCoin 500 and price 300 leave 200 in "PlayerScore", set Player2 to
                // "False" and swap Lock2 for UnLocked2; a price of 600 opens the popup instead.
                if (totalCoin >= score)
                {
                    Debug.Log("Unlocked.........................");
                    var changeCoin = totalCoin - score;
                    PlayerPrefs.SetString("Player2", "False");
                    PlayerPrefs.SetInt("PlayerScore", changeCoin);
                    // Find works here only because Lock2 is still active; after this line it can
                    // no longer be found by name.
                    lockObj = GameObject.Find("Lock2");
                    lockObj.SetActive(false);
                    UnLocked2.SetActive(true);
                    unlock2PopUp.SetActive(false);
                }
                else
                {
                    unlock2PopUp.SetActive(true);
                }
            }
            // Same purchase flow as Buy2, applied to character 3, the "player3Price" text, Lock3
            // and UnLocked3.
            if (hit.collider.name == "Buy3")
            {
                hitRenderer.material.SetColor("_Color", startColor);
                GameObject player3Price = GameObject.Find("player3Price");
                textCurrent = (TextMesh)player3Price.GetComponent(typeof(TextMesh));
                string scoreS = textCurrent.text.ToString();
                System.Int32 score = System.Int32.Parse(scoreS);
                Debug.Log("Total Coin ........................." + totalCoin);
                Debug.Log("Score Coin ........................." + score);
                if (totalCoin >= score)
                {
                    Debug.Log("Unlocked.........................");
                    var changeCoin = totalCoin - score;
                    PlayerPrefs.SetString("Player3", "False");
                    PlayerPrefs.SetInt("PlayerScore", changeCoin);
                    lockObj = GameObject.Find("Lock3");
                    lockObj.SetActive(false);
                    UnLocked3.SetActive(true);
                    unlock3PopUp.SetActive(false);
                }
                else
                {
                    unlock3PopUp.SetActive(true);
                }
            }
            if (hit.collider.name == "Ch2")
            {
                isLock = PlayerPrefs.GetString("Player2");
                if ((string)isLock == "False")
                {
                    hitRenderer.material.SetColor("_Color", startColor);
                    selected.SetActive(true);
                    selected.transform.position = hit.collider.gameObject.transform.position;
                    PlayerPrefs.SetInt("Player", 1);
                    unlock2PopUp.SetActive(false);
                }
            }
            if (hit.collider.name == "Ch3")
            {
                isLock = PlayerPrefs.GetString("Player3");
                if ((string)isLock == "False")
                {
                    hitRenderer.material.SetColor("_Color", startColor);
                    selected.SetActive(true);
                    selected.transform.position = hit.collider.gameObject.transform.position;
                    PlayerPrefs.SetInt("Player", 2);
                    unlock3PopUp.SetActive(false);
                }
            }
            if (hit.collider.name == "Help")
            {
                AdmobInit.isIntertitialActivate = false;
                hitRenderer.material.SetColor("_Color", startColor);
                Application.LoadLevel("instruction");
            }
            if (hit.collider.name == "Back")
            {
                AdmobInit.isIntertitialActivate = false;
                hitRenderer.material.SetColor("_Color", startColor);
                Application.LoadLevel("LevelSelection");
            }
            if (hit.collider.name == "BackToMain")
            {
                AdmobInit.isIntertitialActivate = false;
                hitRenderer.material.SetColor("_Color", startColor);
                Application.LoadLevel("MainMenu");
            }
            // Restores normal time, shows the loading object and loads the scene named from the
            // stored level, e.g. Level = 3 loads "Level3".
            if (hit.collider.tag == "Play")
            {
                AdmobInit.isIntertitialActivate = false;
                Debug.Log(loadObj);
                hitRenderer.material.SetColor("_Color", startColor);
                Time.timeScale = 1;
                loadObj.SetActive(true);
                AdmobInit.isIntertitialActivate = false;
                System.Int32 nextLevel = PlayerPrefs.GetInt("Level");
                string nextLevels = "Level" + nextLevel;
                Application.LoadLevel(nextLevels);
            }
            // MovePlayerPrev receives the index before the decrement; at index 0 the row does not
            // move.
            if (hit.collider.tag == "Prev")
            {
                selected.SetActive(false);
                hitRenderer.material.SetColor("_Color", startColor);
                Time.timeScale = 1;
                if (currentValue > 0)
                {
                    MovePlayerPrev(currentValue);
                    currentValue--;
                }
            }
            if (hit.collider.tag == "Next")
            {
                selected.SetActive(false);
                Debug.Log(loadObj);
                hitRenderer.material.SetColor("_Color", startColor);
                Time.timeScale = 1;
                // With three characters, Next moves the row only from index 0 or 1, so
                // currentValue never passes 2.
                if (currentValue < CurrentPlayer.Count - 1)
                {
                    MovePlayerNext(currentValue);
                    currentValue++;
                }
            }
            if (hit.collider.name == "Option")
            {
                Debug.Log(loadObj);
                hitRenderer.material.SetColor("_Color", startColor);
                Time.timeScale = 1;
                AdmobInit.isIntertitialActivate = false;
                Application.LoadLevel("settings");
            }
        }
        Debug.Log("Current Vallue :" + currentValue + ".......CURRENT PLAYER......" + CurrentPlayer.Count);
        // Button visibility is recomputed every frame: the last index shows only Prev, middle
        // indexes show both, and index 0 shows only Next. With a single character, index 0 is also
        // the last, so the first branch wins.
        if (currentValue == CurrentPlayer.Count - 1)
        {
            nextButton.SetActive(false);
            prevButton.SetActive(true);
        }
        else if (currentValue != 0 && currentValue != CurrentPlayer.Count - 1)
        {
            nextButton.SetActive(true);
            prevButton.SetActive(true);
        }
        else
        {
            nextButton.SetActive(true);
            prevButton.SetActive(false);
        }
        // The hardware back key (Escape) leaves for the level-selection scene, like the Back
        // button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AdmobInit.isIntertitialActivate = false;
            Application.LoadLevel("LevelSelection");
        }
    }

    /// <summary>
    /// Every character is tweened 5 units left over half a second, so the whole row shifts
    /// together; Prev's +5 exactly undoes one Next.
    /// </summary>
    public virtual void MovePlayerNext(System.Int32 nPlayer)
    {
        for (var i = 0; i < CurrentPlayer.Count; i++)
        {
            GameObject CurrentObject = CurrentPlayer[i];
            iTween.MoveBy(CurrentObject, iTween.Hash("x", -5, "y", 0, "z", 0, "time", 0.5f, "delay", 0));
        }
    }

    public virtual void MovePlayerPrev(System.Int32 nPlayer)
    {
        for (var i = 0; i < CurrentPlayer.Count; i++)
        {
            GameObject CurrentObject = CurrentPlayer[i];
            iTween.MoveBy(CurrentObject, iTween.Hash("x", 5, "y", 0, "z", 0, "time", 0.5f, "delay", 0));
        }
    }

    /// <summary>
    /// Seeds missing lock keys. On a first run with three characters, GetString returns "" for each
    /// key, so all three are set to "True", and then Player1 is set to "False". Keys that already
    /// hold a value, such as unlocks bought earlier, are left unchanged.
    /// </summary>
    public virtual void PlayerTable()
    {
        for (var i = 1; i <= CurrentPlayer.Count; i++)
        {
            string playerS = "Player" + i;
            string playerIsLock = PlayerPrefs.GetString(playerS);
            if (playerIsLock == string.Empty || playerIsLock == null)
            {
                PlayerPrefs.SetString(playerS, "True");
            }
        }
        PlayerPrefs.SetString("Player1", "False");
    }

}
