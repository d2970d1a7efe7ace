/*
 * Each frame it turns a left-button press or tap into a ray from the main camera and acts on the
 * nearest collider hit. The collider's tag picks a scene load or a web page, and its name picks
 * renderer toggles, the sound tick position or the pause screen. Tag checks and name checks are
 * separate if statements, so one hit can run a tag branch and a name branch. Pause state lives in
 * isPause together with the global Time.timeScale, and the two change together.
 */
using System;
using UnityEngine;

/// <summary>
/// Handles taps by raycasting from the main camera through the pointer. Buttons are matched by
/// collider tag or name.
/// </summary>
[Serializable]
public class RayCastButton : MonoBehaviour {

    /// <summary>
    /// True while the pause screen is shown. Only the PauseButton, Continue and BackToMainMenu
    /// branches change it, and its value decides which way PauseButton toggles.
    /// </summary>
    public bool isPause;
    public GameObject playGlowObject;
    /// <summary>
    /// Played through the AudioSource of the IntroSound object. Most branches play it only while
    /// soundSettings.isMusicOn is false.
    /// </summary>
    public AudioClip btnTapSound;
    [NonSerialized]public static int CurrentScore;

    public void Start() {

        
    }

    public void Update() {

        // The Android back key quits.
        if (Application.platform == RuntimePlatform.Android)
            if (Input.GetKey(KeyCode.Escape))
                Application.Quit();
        // GetMouseButtonDown is true only on the frame the press starts, so holding a finger down
        // fires one action, not one per frame.
        if (Input.GetMouseButtonDown(0)) {
            
            RaycastHit hit = new RaycastHit();
            // Camera.main is the first enabled camera tagged MainCamera; the ray goes through the
            // pointer's screen position.
            Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

            // An object named IntroSound must exist wherever a tapped button plays the tap sound.
            GameObject soundObject = GameObject.Find("IntroSound");

            // With no distance or layer mask, Raycast reports only the closest collider along the
            // ray, so anything in front of a button takes the tap.
            if (Physics.Raycast(myRay, out hit)) {

                print("soundSettings.isMusicOn>>>>>>>>>>>>>>>>>>> : " + soundSettings.isMusicOn);
                
                print(hit.collider.tag);
                // A collider carries one tag, so at most one of these tag branches runs per tap.
                if (hit.collider.tag == "facebook")
                {
                    if (!soundSettings.isMusicOn)
                        soundObject.audio.PlayOneShot(btnTapSound);
                    Application.OpenURL("https://www.facebook.com/almeVel?ref=hl"); }
                if (hit.collider.tag == "twitter")
                {
                    if (!soundSettings.isMusicOn)
                        soundObject.audio.PlayOneShot(btnTapSound);
                    Application.OpenURL("https://twitter.com/almeVel"); }
                if (hit.collider.tag == "PlayGame")
                {
                    // PlayGame, MainMenu and Reset load without the tap sound. Reset reloads the
                    // current scene by its name.
                    Time.timeScale = 1;
                    Application.LoadLevel("Level1");
                }
                if (hit.collider.tag == "Settings")
                {
                    if (!soundSettings.isMusicOn)
                        soundObject.audio.PlayOneShot(btnTapSound);
                    Time.timeScale = 1;
                    Application.LoadLevel("Settings");
                }
                if (hit.collider.tag == "Store")
                {
                    if (!soundSettings.isMusicOn)
                        soundObject.audio.PlayOneShot(btnTapSound);
                    Time.timeScale = 1;
                    Application.LoadLevel("menupage");
                }
                if (hit.collider.tag == "Credits")
                {
                    if (!soundSettings.isMusicOn)
                        soundObject.audio.PlayOneShot(btnTapSound);
                    Time.timeScale = 1;
                    Application.LoadLevel("Credits");
                }
                if (hit.collider.tag == "MainMenu")
                {
                    Time.timeScale = 1;
                    Application.LoadLevel("MainMenu");
                }
                if (hit.collider.tag == "Reset")
                {
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevelName); }

                if (hit.collider.tag == "BackToMainMenu")
                {
                    if (!soundSettings.isMusicOn)
                        soundObject.audio.PlayOneShot(btnTapSound);
                    // timeScale carries across scene loads, so each button that leaves the level
                    // resets it, in case the game is paused.
                    Time.timeScale = 1;
                    isPause = false;
                    Application.LoadLevel("Menu");
                }
                // Hiding the renderer leaves the collider in place, so the object still receives
                // later rays.
                if (hit.collider.tag == "PlayBtn")
                    hit.collider.renderer.enabled = false;
                
                    // The name checks run for every hit, whatever its tag.
                    if (hit.collider.name == "OptionBtn")
                        hit.collider.renderer.enabled = false;

                
               

                    // Sound_On and Sound_Off only move the tick marker: x 31.5, with y 18.5 for on
                    // and -20.5 for off.
                    GameObject tickObject = GameObject.Find("tick");
                    if (hit.collider.name == "Sound_On")
                    {
                    
                        // Sound_On plays the tap sound whatever isMusicOn is, while Sound_Off
                        // plays none.
                        soundObject.audio.PlayOneShot(btnTapSound);
                        tickObject.transform.position = new Vector3(31.5f, 18.5f, tickObject.transform.position.z);
                    }
                    if (hit.collider.name == "Sound_Off")
                    {
                        tickObject.transform.position = new Vector3(31.5f, -20.5f, tickObject.transform.position.z);
    
                    }

                    // The pause screen shows at x 0.4 and hides at x 6.4. An object named
                    // PauseScreen must exist for the pause buttons.
                    GameObject pauseScreenObject = GameObject.Find("PauseScreen");

                    // With isPause false, a tap hides the button, moves the screen to x 0.4, sets
                    // timeScale 0 and sets isPause true. The collider stays active, so a tap on
                    // the same spot takes the isPause true path back to x 6.4 and timeScale 1.
                    if (hit.collider.name == "PauseButton")
                    {
                        if (!soundSettings.isMusicOn)
                            soundObject.audio.PlayOneShot(btnTapSound);

                        if (isPause)
                        {
                            hit.collider.renderer.enabled = true;
                            Time.timeScale = 1;
                            isPause = false;
                            pauseScreenObject.transform.position = new Vector3(6.4f, pauseScreenObject.transform.position.y, 
                                pauseScreenObject.transform.position.z);
                        }
                        else
                        {
                            hit.collider.renderer.enabled = false;


                            pauseScreenObject.transform.position = new Vector3(0.4f, pauseScreenObject.transform.position.y,
                                pauseScreenObject.transform.position.z);
                            // Update keeps running at timeScale 0, so taps still arrive while
                            // paused. PlayerController.FixedUpdate returns early.
                            Time.timeScale = 0;
                            isPause = true;
                        }
                        
                    }

                    // Resumes like the pause toggle. Needs an object named PauseButton.
                    if (hit.collider.name == "Continue")
                    {
                        if (!soundSettings.isMusicOn)
                            soundObject.audio.PlayOneShot(btnTapSound);
                        // The hit collider here is Continue's own, so the pause button has to be
                        // found by name to show it again.
                        GameObject.Find("PauseButton").renderer.enabled = true;
                    Time.timeScale = 1;
                    isPause = false;
                    pauseScreenObject.transform.position = new Vector3(6.4f, pauseScreenObject.transform.position.y,
                        pauseScreenObject.transform.position.z);
                    }
            }
        }
    }

    public void Main()
{
}
}
