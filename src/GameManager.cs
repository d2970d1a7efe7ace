/*
 * Loads the saved character choice and score from PlayerPrefs when the scene wakes. It shows only
 * the CurrentPlayer entry whose index matches the saved "Player" value, then clears the game-over
 * and pause flags and caps the frame rate on start.
 */
using UnityEngine;

using System.Collections.Generic;
public class GameManager : MonoBehaviour
{
    public bool isGameOver;
    public bool isPause;

    private int PlayerInt;
    private GameObject Player;
    private GameObject AllPlayer;

    public int TotalScore;
    public int PlayerSelected;

    public List<GameObject> CurrentPlayer = new List<GameObject>();

    private GameObject PlayerObject1;
    private GameObject PlayerObject2;
    private GameObject PlayerObject3;

    public bool isIntertitialActivate;
    public bool isIntertitialActivate2;

    void Awake()
    {
        PlayerObject1 = GameObject.Find("ELF_Female");
        PlayerObject2 = GameObject.Find("ELF_Male");
        PlayerObject3 = GameObject.Find("Santa");

        PlayerSelected = PlayerPrefs.GetInt("PlayerSelected");

        TotalScore = PlayerPrefs.GetInt("PlayerScore");

        // GetInt returns 0 for a missing key, so on a first run this writes an explicit 0; a saved
        // score of 0 is simply written again.
        if (TotalScore == 0)
        {
            PlayerPrefs.SetInt("PlayerScore", 0);
        }

        PlayerInt = PlayerPrefs.GetInt("Player");

        // CurrentPlayer must be filled before Awake runs. With a saved "Player" of 1, entry 1 is
        // shown and every other entry hidden; an index outside the list hides them all.
        for (int i = 0; i < CurrentPlayer.Count; i++)
        {
            GameObject PlayerChildren = CurrentPlayer[i];
            if (i == PlayerInt)
            {
                PlayerChildren.SetActive(true);
            }
            else
            {
                PlayerChildren.SetActive(false);
            }
        }
    }

    void Start()
    {
        isGameOver = false;

        isPause = false;
        
        Application.targetFrameRate = 40;
    }
}
