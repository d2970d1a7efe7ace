/*
 * Runs a settings screen that keeps the music choice as the "True"/"False" string under
 * PlayerPrefs key "isMusic" and shows the matching on or off button. Mouse clicks are resolved by
 * raycasting from the main camera. A press swaps the buttons and saves the choice, and a release
 * applies it to the "BGSound" object through BGPlay. "soundOK" and Escape both load MainMenu.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class soundSettings : MonoBehaviour {

	public object mscPlay;
	public UnityEngine.GameObject MusicOff;
	public UnityEngine.GameObject MusicOn;
	public UnityEngine.GameObject SoundOff;
	public UnityEngine.GameObject SoundOn;
	public bool isPause = false;
	[NonSerialized]
	public static bool BGMusicPlay;
	[NonSerialized]
	public static bool audioSettings;
	public UnityEngine.GameObject Music;
	[NonSerialized]
	public static bool isMusicOn;
	public object musicPlay;
	public bool isSound = false;
	public object soundOnOff;
	public object bgMusic;
	public UnityEngine.Color startColor;
	public UnityEngine.Renderer hitRenderer;
	public virtual void Awake () {
		
		MusicOff = GameObject.Find("musicOff");
		MusicOn = GameObject.Find("musicOn");
		bgMusic =  PlayerPrefs.GetString("isMusic");
		musicPlay = PlayerPrefs.GetString("BGMusic");
		
	}
	
	public virtual void Start () {
		
		bgMusic =  PlayerPrefs.GetString("isMusic");
		musicPlay = PlayerPrefs.GetString("BGMusic");
		
		// A missing key reads back as empty, so the first run stores "True"; bgMusic still holds
		// the empty value here, and the checks below send it down the music-on branch.
		if(( RuntimeServices.EqualityOperator(bgMusic , null) || RuntimeServices.EqualityOperator(bgMusic , string.Empty))){
			
			PlayerPrefs.SetString("isMusic","True");
			
		}
		Debug.Log("BGMusic........" + bgMusic);
		if(( RuntimeServices.EqualityOperator(bgMusic , "False") )){
			
			MusicOn.collider.renderer.enabled=false;
			MusicOff.collider.renderer.enabled=true;
			isSound = false;
			
		}
		
		else{
			
			isSound = true;
			
			
			MusicOn.collider.renderer.enabled=true;
			MusicOff.collider.renderer.enabled=false;
			
			
		}
		
		// These flags are static, so their values are shared by every instance; any stored value
		// except "False", including empty, counts as music on.
		if(( RuntimeServices.EqualityOperator(bgMusic , "False") )){
			
			BGMusicPlay = false;
			isMusicOn = false;
			
		}else{
			BGMusicPlay = true;
			isMusicOn = true;
			
		}
		
	}
	
	public virtual void Update () {
		
		
		bgMusic =  PlayerPrefs.GetString("isMusic");
		
		
		
		RaycastHit hit  = new RaycastHit ();
		
		
		Ray cameraRay  = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		// Press and release each use their own raycast, limited to 100 units. The press swaps the
		// visible buttons and saves the preference, and the later release applies it through
		// BGPlay.
		if(Physics.Raycast(cameraRay , out hit  , 100) && Input.GetMouseButtonDown (0)){
			
			
			hitRenderer = hit.collider.renderer;
			
			
			if(RuntimeServices.EqualityOperator(hit.collider.name , "soundOK")){
				
				// The colour is saved on press so that the release over "soundOK" can restore it
				// before the scene changes.
				startColor = hitRenderer.material.GetColor("_Color");
				
				hitRenderer.material.SetColor ("_Color", Color.gray);
				
			}
			
			
			if(RuntimeServices.EqualityOperator(hit.collider.name , "musicOff")){
				
				Debug.Log("Music Off : ");
				
				MusicOn.collider.renderer.enabled=false;
				MusicOff.collider.renderer.enabled=true;
				
				
				// This is saved as the exact string "False", which Start and BGPlay compare
				// against.
				PlayerPrefs.SetString("isMusic","False");
				
			}
			
			
			if(RuntimeServices.EqualityOperator(hit.collider.name , "musicOn")){
				Debug.Log("Music On : ");
				MusicOn.collider.renderer.enabled=true;
				MusicOff.collider.renderer.enabled=false;
				
				
				PlayerPrefs.SetString("isMusic","True");
				
			}
			
		}
		
		if(Physics.Raycast(cameraRay , out hit  , 100) && Input.GetMouseButtonUp (0)){
			
			
			hitRenderer = hit.collider.renderer;
			
			if(RuntimeServices.EqualityOperator(hit.collider.name , "soundOK")){
				
				hitRenderer.material.SetColor ("_Color", startColor);
				
				Application.LoadLevel("MainMenu");
				
			}
			if(RuntimeServices.EqualityOperator(hit.collider.name , "musicOn")){
				
				BGPlay();
				
			}
			if(RuntimeServices.EqualityOperator(hit.collider.name , "musicOff")){
				
				BGPlay();
				
			}
			
		}
		
		
		// Escape loads the menu whatever click handling ran earlier in the same frame.
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			Application.LoadLevel("MainMenu");
			
		}
		
	}
	
	
	public virtual void BGPlay () {
		
		string bgsound = PlayerPrefs.GetString("isMusic");
		
		GameObject go =   GameObject.Find("BGSound");
		
		
		// Only the exact strings "False" and "True" have any effect; any other value leaves
		// playback and the flags unchanged.
		if(bgsound == "False"){
			
			BGMusicPlay = false;
			
			go.audio.Pause();
			
			isPause = true;
			
		}
		if(bgsound == "True"){
			
			BGMusicPlay = true;
			go.audio.Play();
			
		}
		
	}
	
	public virtual void Main () {
	}
	
}
