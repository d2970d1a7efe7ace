using System;
using UnityEngine;

[Serializable]
public class SoundPlay : MonoBehaviour {
    
    /// <summary>
    /// An unset isMusic defaults to "True", then BGSound is started or stopped and MenuPage loads.
    /// BGSound must exist.
    /// </summary>
    public void Start() {

        GameObject bgSound = GameObject.Find("BGSound");
        string musicIn = PlayerPrefs.GetString("isMusic");
        if (musicIn == string.Empty)
        {
            PlayerPrefs.SetString("isMusic", "True");
            musicIn = "True";
        }
        if (musicIn == "True")
            bgSound.audio.Play();
        else
            bgSound.audio.Stop();

        Application.LoadLevel("MenuPage");
	}

    public void Main()
    {
    }
    }
