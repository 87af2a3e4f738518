/*
 * Draws a full-screen menu of astronomy links in a 960 by 640 layout scaled by Utils.resizeScreen.
 * Each link button plays the tap clip and opens its site in the browser. The exit button plays the
 * same clip and loads scene 0. Saved "music" and "sound" preferences can mute audio at start.
 */
using UnityEngine;

public class Links : MonoBehaviour {
      public GUISkin bg;
      public GUISkin txt;
      public GUISkin exit;
      public AudioClip tap;
	
	void Start () {

		// A missing preference counts as 1, so audio stays on until a 0 is saved; setting the
		// listener volume silences every sound in the scene.
		if(PlayerPrefs.GetInt("music", 1)==0)
			AudioListener.volume=0;

    	// This mutes only this object's AudioSource, the one that plays the tap clip.
    	if(PlayerPrefs.GetInt("sound", 1)==0)
			audio.volume=0;
	}

	void Update () {
	
	}
	
    void OnGUI ()
    {
        GUI.matrix = Utils.resizeScreen();
		GUI.skin=bg;
		GUI.Box (new Rect(0,0,Utils.resX,Utils.resY),string.Empty);		
		
		GUI.skin=exit;	
		if (GUI.Button(new Rect(900,0,54,54),string.Empty))
		{
			audio.PlayOneShot(tap);
			Application.LoadLevel(0);
		}		
		
		GUI.skin=txt;
		// This changes the shared skin asset's box style, so the size is set again before the
		// title on every pass.
		GUI.skin.box.fontSize=52;
		GUI.contentColor=Color.white;
	
		GUI.Box(new Rect(0,0,960,350),"VISIT THESE SITES\n FOR FURTHER SCIENCE \n& ASTRONOMY STUDIES");
	
		GUI.skin.box.fontSize=45;				

		// Content colour carries over to later GUI calls in the same pass, so every link button
		// below draws green.
		GUI.contentColor=Color.green;
		
		// Rows are 50 high and 70 apart, from y 200 down to 550.
		if (GUI.Button (new Rect(0,200,960,50),"NASA"))
		{
			audio.PlayOneShot(tap);
			Application.OpenURL("http://www.nasa.gov");
			
		}
		// Each label draws underscores 23 below its button's top; longer names start further left
		// with more underscores, so the line sits under the text.
		GUI.Label (new Rect(420,223,960,50),"__________________");

		if (GUI.Button(new Rect(0,270,960,50), "ESA - European Space Agency"))
		{
			audio.PlayOneShot(tap);
			Application.OpenURL("http://www.esa.int");
		}	
		
		GUI.Label (new Rect(190,293,960,50),"__________________________________________________________________________________");

		

		if (GUI.Button(new Rect(0,340,960,50), "ESO - European Southern Obseratory"))
		{
			audio.PlayOneShot(tap);
			Application.OpenURL("http://www.eso.org");
		}		
		
		GUI.Label (new Rect(120,363,960,50),"_______________________________________________________________________________________________________");		

		if (GUI.Button(new Rect(0,410,960,50),"PHL - Planetary Habitability Laboratory"))
		{
			audio.PlayOneShot(tap);
			Application.OpenURL("http://phl.upr.edu");
		}				

		GUI.Label (new Rect(90,433,960,50),"______________________________________________________________________________________________________________");				

		if (GUI.Button(new Rect(0,480,960,50), "Planetary Society"))
		{
			audio.PlayOneShot(tap);
			Application.OpenURL("http://planetary.org");
		}		
		
			GUI.Label (new Rect(300,503,960,50),"___________________________________________________");				

		if (GUI.Button(new Rect(0,550,960,50), "SETI Institute"))
		{
			audio.PlayOneShot(tap);
			Application.OpenURL("http://seti.org");
		}		
			GUI.Label (new Rect(350,573,960,50),"______________________________________");				

			
			
    }
	
}
