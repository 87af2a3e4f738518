/*
 * Draws a fixed settings screen with an exit button and three toggles for music, sound and camera,
 * each stored in PlayerPrefs as 0 or 1. Every OnGUI pass re-reads the stored values to choose each
 * button's label and colour. A click plays the tap clip, flips the stored value and saves it at
 * once.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
    public GUISkin bg;
    public GUISkin text;
    public GUISkin exit;
    public AudioClip tap;
    int music;
    int sound;
    int camera;

    string musicStr;
    string soundStr;
    string cameraStr;
    // Use this for initialization
    void Start () {

        // A missing key reads as 1, so music and sound start on and the camera starts dynamic.
        music = PlayerPrefs.GetInt("music", 1);
        sound = PlayerPrefs.GetInt("sound", 1);
        camera = PlayerPrefs.GetInt("camera", 1);

        if(PlayerPrefs.GetInt("sound", 1) == 0)
        {
            // Only this object's AudioSource is muted here; the listener volume is left unchanged.
            audio.volume = 0;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        // Every rect below uses the 960×640 space that the backdrop box fills.
        GUI.matrix = Utils.resizeScreen();
        GUI.skin = bg;
        GUI.Box( new Rect(0, 0, Utils.resX, Utils.resY), string.Empty);
        GUI.skin = exit;
        if (GUI.Button(new Rect(900, 0, 54, 54), string.Empty))
        {
            audio.PlayOneShot(tap);
            Application.LoadLevel(0);
        }
        GUI.skin = text;
        // These sizes are written into the text skin's own box and button styles.
        GUI.skin.box.fontSize = 80;
        GUI.skin.button.fontSize = 70;
        GUI.contentColor= Color.white;
        GUI.Box(new Rect(150, 150, 356, 100), "MUSIC:");
        // Read fresh each pass, so PlayerPrefs alone decides what is shown, and the strings set
        // inside the click branches are replaced on the next pass.
        music = PlayerPrefs.GetInt("music", 1);
        if (music == 0)
        {
            musicStr = "OFF";
            GUI.contentColor = Color.red;
        }
        else
        {
            musicStr = "ON";
            GUI.contentColor = Color.green;
        }

        if (GUI.Button(new Rect(400, 150, 356, 100), musicStr)) 
        {
            audio.PlayOneShot(tap);
            // A stored value other than 0 or 1 shows ON, but a click then changes nothing because
            // neither branch matches.
            if (music == 0)
            {
                music = 1;
                musicStr = "ON";
                PlayerPrefs.SetInt("music", 1);
                PlayerPrefs.Save();
                // AudioListener.volume is global, so music mutes every sound heard, while the sound
                // toggle below mutes only this object's tap source.
                AudioListener.volume = 1;
            }
            else if (music == 1)
            {
                music = 0;
                musicStr = "OFF";
                PlayerPrefs.SetInt("music", 0);
                PlayerPrefs.Save();
                AudioListener.volume = 0;
            }
        }
        GUI.contentColor = Color.white;
        GUI.Box(new Rect(140, 250, 356, 100), "SOUND:");
        sound = PlayerPrefs.GetInt("sound", 1);
        if (sound == 0)
        {
            soundStr = "OFF";
            GUI.contentColor = Color.red;
        }
 
        else
        {
            soundStr = "ON";
            GUI.contentColor = Color.green;
        }


        if (GUI.Button(new Rect(400, 250, 356, 100), soundStr))
        {
            audio.PlayOneShot(tap);
            if (sound == 0)
            {
                sound = 1;
                soundStr = "ON";
                PlayerPrefs.SetInt("sound", 1);
                PlayerPrefs.Save();
                audio.volume = 1;
            }
            else if (sound == 1)
            {
                sound = 0;
                soundStr = "OFF";
                PlayerPrefs.SetInt("sound", 0);
                PlayerPrefs.Save();
                audio.volume = 0;
            }
        }
        GUI.contentColor = Color.white;
        GUI.Box(new Rect(100, 350, 386, 100), "CAMERA:");
        camera = PlayerPrefs.GetInt("camera", 1);
        // Both labels are green; for example, a stored 0 shows STATIC, and a click saves 1, which
        // shows DYNAMIC on the next pass.
        if (camera == 0)
        {
            cameraStr = "STATIC";
            GUI.contentColor = Color.green;
        }
        else
        {
            cameraStr = "DYNAMIC";
            GUI.contentColor = Color.green;
        }
        if (GUI.Button(new Rect(500, 350, 356, 100), cameraStr))
        {
            audio.PlayOneShot(tap);
            if (camera == 0)
            {
                camera = 1;
                cameraStr = "STATIC";
                PlayerPrefs.SetInt("camera", 1);
                PlayerPrefs.Save();
            }
            else if (camera == 1)
            {
                camera = 0;
                cameraStr = "DYNAMIC";
                PlayerPrefs.SetInt("camera", 0);
                PlayerPrefs.Save();
            }
        }
    }
}
