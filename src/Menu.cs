/*
 * Runs the title screen: Start resets time scale, applies the saved mute settings and arms the
 * one-time interstitial. OnGUI draws buttons that load other scenes by build index, quit the app
 * or open external pages.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Menu : MonoBehaviour
{
	public GUISkin title;
	public GUISkin button;	
	public GUISkin lvl1;
	public GUISkin lvl2;
	public GUISkin lvl3;
	public GUISkin lvl4;
	public GUISkin text;
	public GUISkin fb;
	public GUISkin settings;
	public GUISkin aaweb;
	public GUISkin info;
	public GUISkin links;
	public AudioClip tap;

	bool menu = true;
	bool level_chooser;
	// Use this for initialization
	void Start ()
	{
		// Time.timeScale persists across scene loads, so this undoes any pause left over from a
		// previous scene.
		Time.timeScale = 1;
		// Music mutes all audio through the listener, while sound mutes only this object's tap
		// source.
		if (PlayerPrefs.GetInt ("music", 1) == 0) {
			AudioListener.volume=0;
		}
		if (PlayerPrefs.GetInt ("sound", 1) == 0) {
			audio.volume=0;
		}
		// LevelChoice shows its ad only while this pref is 1 and resets it to 0, so each return to
		// this screen allows one more ad.
		PlayerPrefs.SetInt ("showAds", 1);
		PlayerPrefs.Save();
	}
	
	// Update is called once per frame
	void Update ()
	{



	}
	
	void OnGUI ()
	{
		GUI.matrix = Utils.resizeScreen ();
		if (menu) {
			GUI.skin = title;
			GUI.Box (new Rect (20, 20, 556, 100), string.Empty);
			GUI.skin = button;
			GUI.skin.button.fontSize = 80;
			if (GUI.Button (new Rect (700, 10, 256, 90), "PLAY")) {
				audio.PlayOneShot (tap);
				Application.LoadLevel (2);
				// Clearing menu stops the buttons from being drawn while the new scene loads.
				menu = false;
			}
			
			if (GUI.Button (new Rect (700, 110, 256, 90), "SHED")) {
				audio.PlayOneShot (tap);
				Application.LoadLevel (3);
				menu = false;
				
				
			}
			if (GUI.Button (new Rect (700, 210, 256, 90), "HELP")) {
				audio.PlayOneShot (tap);
				Application.LoadLevel (5);
				
				
			}
			
			if (GUI.Button (new Rect (700, 310, 256, 90), "EXIT")) {
				audio.PlayOneShot (tap);
				Application.Quit ();
			}
			
			GUI.skin = fb;
			
			if (GUI.Button (new Rect (5, 575, 64, 64), string.Empty)) {
				audio.PlayOneShot (tap);
				Application.OpenURL ("https://social.example/studio");
			}	

			GUI.skin = settings;
			
			if (GUI.Button (new Rect (7, 505, 64, 64), string.Empty)) {
				Application.LoadLevel (4);
			}
			GUI.skin = info;
			
			if (GUI.Button (new Rect (12, 435, 56, 56), string.Empty)) {
				Application.LoadLevel (6);
			}

			GUI.skin = links;
			
			if (GUI.Button (new Rect (9, 356, 64, 64), string.Empty)) {
				Application.LoadLevel (7);
			}			

			GUI.skin = aaweb;
			
			if (GUI.Button (new Rect (85, 575, 64, 64), string.Empty)) {
				audio.PlayOneShot (tap);
				Application.OpenURL ("https://store.example/developer?id=Studio");
			}			 
			
		}
		
	}
	
}
