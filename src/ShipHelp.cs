/*
 * Runs the tutorial lander scene, whose stage comes from the "scenario" pref: stages 0 and 1 are
 * flying lessons, 2 and 3 are text screens. Awake freezes time and publishes the thrusters and
 * rigidbody through Globals; the first touch unfreezes it, and while flying, Update turns touches
 * into a PlayerMoveEnum choice, passes it to Thrusters with fixed thrust values and pushes the
 * ship sideways. Contact sets complete, which stops flight and lets OnGUI show Next and Menu. Next
 * saves the stage plus one and loads scene 5; Menu and exit reset the stage to 0 and load scene 0.
 */
using UnityEngine;

public class ShipHelp : MonoBehaviour
{
    public ParticleSystem bottomThruster;
    public ParticleSystem leftThruster;
    public ParticleSystem rightThruster;
    public GameObject shadow;
    public AudioClip SoundExplosion;
    public AudioClip tap;
    public GameObject[] shipExplosions;
    public Light engineLight;
    private Thrusters thrusters;
    private float wind;
    private float startTime;
    private float elapsedTime;
    private float fuel;
    private float FUEL_MAX = 100000;
    public GUISkin windValue, none, bg, exit, cosmicBg, planet1, planet2, planet3, planet4, planet5;

    public bool complete;
    private bool exploded;
    private bool someFuckinShittyFlagForDumbCollisions = true;
    /// <summary>
    /// Kept between frames and refined by each touch; see determineDirection.
    /// </summary>
    private PlayerMoveEnum choice;
    private int mainThrust;
    private int sideThrust;
    private bool started;

    private int step;


    private void Awake() {
        // The ship hangs frozen behind the start prompt until determineDirection sets the scale
        // back to 1 on the first touch; every button that loads scene 0 restores 1 because the
        // time scale outlives the scene.
        Time.timeScale = 0;
        // Set in Awake so they are in place before any Start in the scene runs.
        Globals.BottomThruster = bottomThruster;
        Globals.LeftThruster = leftThruster;
        Globals.RightThruster = rightThruster;
        Globals.PlayerShip = rigidbody;
        wind = 1;
        fuel = FUEL_MAX;
        Globals.PlayerShip.mass = 3f;
        mainThrust = 2000;
        sideThrust = 600;
        // Reset to the standard value because Utils.setLevel may have left a planet's gravity in
        // the global Physics.gravity.
        Physics.gravity = new Vector3(0, -9.81f, 0);
        // Stage 0 teaches the main thruster, 1 adds side thrusters, 2 and 3 are text screens with
        // planet buttons; unset means 0.
        step = PlayerPrefs.GetInt("scenario", 0);
    }

    void Start() {
        // A stored 0 in "music" mutes the global listener and so all audio; a 0 in "sound" only
        // mutes this object's AudioSource.
        if(PlayerPrefs.GetInt("music", 1) == 0) {
            AudioListener.volume = 0;
        }
        if(PlayerPrefs.GetInt("sound", 1) == 0) {
            audio.volume = 0;
        }
        thrusters = new Thrusters();
        engineLight.enabled = false;
        startTime = Time.time;
    }
    
    private void OnGUI() {
        // Scales the GUI from the 960 by 640 layout in Utils, so every Rect below is in those
        // units.
        GUI.matrix = Utils.resizeScreen();

        // Stages 2 and 3 draw a full-canvas background first so the rest draws on top of it.
        if(step > 1) {
            GUI.skin = cosmicBg;
            GUI.Box(new Rect(0, 0, Utils.resX, Utils.resY), string.Empty);
        }

        // The prompt stays until the first touch sets started; stages 2 and 3 never show it, since
        // determineDirection is not called there.
        if(!started && step < 2) {
            GUI.skin = bg;
            GUI.Box(new Rect(220, 140, 520, 300), string.Empty);
            GUI.skin = windValue;
            GUI.skin.box.fontSize = 40;
            GUI.contentColor = Color.white;
            if(step == 0) {
                GUI.Box(new Rect(230, 150, 500, 400), "TAP THE CENTER PART \nOF SCREEN TO LAND \nGENTLY USING \nMAIN THRUSTER. \n\nTAP TO START!");
            }
            if(step == 1) {
                GUI.Box(new Rect(230, 150, 500, 400), "TAP LEFT, CENTER\n AND RIGHT PARTS \n OF SCREEN TO \nMOVE AROUND!\n\nTAP TO START");  

            }
        }

        // Stage 2 has Menu and Next; stage 3 below has only Menu, so it is the last stage.
        if(step==2) {
            GUI.skin = windValue;
            GUI.skin.box.fontSize = 50;
            GUI.contentColor = Color.white;
            GUI.Box(new Rect(0, 10, 750, 500), "REMEMBER! \n THERE ARE THOUSANDS \nOF PLANETS OUT THERE!\n EACH ONE WITH ITS OWN\nDIFFERENT GRAVITY AND \nSPECIFIC CONDITIONS.\nYOU NEED TO PREPARE\nYOUR LANDER FOR EACH \nMISSION.");
            GUI.skin = windValue;
            GUI.skin.button.fontSize = 40;
            if(GUI.Button(new Rect(70, 550, 150, 50), "Menu")) {
                audio.PlayOneShot(tap);
                PlayerPrefs.SetInt("scenario", 0);
                PlayerPrefs.Save();
                Time.timeScale = 1;
                Application.LoadLevel(0);
            }
            if(GUI.Button(new Rect(500, 550, 150, 50), "Next")) {
                audio.PlayOneShot(tap);
                PlayerPrefs.SetInt("scenario", step + 1);
                PlayerPrefs.Save();
                Application.LoadLevel(5);
            }
        }
        if(step==3) {
            GUI.skin = windValue;
            GUI.skin.box.fontSize = 50;
            GUI.contentColor = Color.white;
            GUI.Box(new Rect(0, 10, 750, 500), "EARN STARS LANDING \nON EACH PLANET.\nCUSTOMIZE YOUR \nLANDER'S THRUST AND \nMASS BY CHANGING \n THRUSTERS AND FUEL\nTANKS IN THE SHED.\nALWAYS LAND CAREFULLY\nAND WATCH YOUR FUEL.");
            GUI.skin = windValue;
            GUI.skin.button.fontSize = 40;
            if(GUI.Button(new Rect(70, 550, 150, 50), "Menu")) {
                audio.PlayOneShot(tap);
                PlayerPrefs.SetInt("scenario", 0);
                PlayerPrefs.Save();
                Time.timeScale = 1;
                Application.LoadLevel(0);
            }
        }
        //second screen space planets
        if(step == 2 || step == 3) {
            GUI.skin = planet1;
            if(GUI.Button(new Rect(750, 5, 128,128),string.Empty)) {
              
            }
            GUI.skin = planet2;
            if(GUI.Button(new Rect(800, 110, 128, 128), string.Empty)) {
               
            }
            GUI.skin = planet3;
            if(GUI.Button(new Rect(730, 210, 128, 128), string.Empty)) {
               
            }
            GUI.skin = planet4;
            if(GUI.Button(new Rect(780, 330, 128, 128), string.Empty)) {
                
            }
            GUI.skin = planet5;
            if(GUI.Button(new Rect(720, 450, 128, 128), string.Empty)) {
                
            }
        }


        // Drawn over the rest once complete; the message depends on the stage while Menu and Next
        // are shared, Next advancing scenario by one.
        if(complete) {
            GUI.skin = bg;
            GUI.Box(new Rect(230, 140, 500, 360), string.Empty);
            GUI.skin = windValue;

            if(step == 0) {
                GUI.skin = windValue;
                GUI.skin.box.fontSize = 40;
                GUI.contentColor = Color.white;
                GUI.Box(new Rect(230, 150, 500, 400), "GREAT! \n NOW TAP LEFT,\nCENTER AND RIGHT \nPARTS OF SCREEN \nTO MOVE AROUND!");
            }
            if(step == 1) {
                GUI.skin = windValue;
                GUI.skin.box.fontSize = 40;
                GUI.contentColor = Color.white;
                GUI.Box(new Rect(230, 150, 500, 400), "FANTASTIC! \n NOW NOW LET US\n LEARN SOME MORE \nABOUT THE LANDER!");
            }
            GUI.skin.button.fontSize = 40;
            if(GUI.Button(new Rect(240, 430, 150, 50), "Menu")) {
                audio.PlayOneShot(tap);
                PlayerPrefs.SetInt("scenario", 0);
                PlayerPrefs.Save();
                Time.timeScale = 1;
                Application.LoadLevel(0);
            }
            if(GUI.Button(new Rect(570, 430, 150, 50), "Next")) {
                audio.PlayOneShot(tap);
                PlayerPrefs.SetInt("scenario", step + 1);
                PlayerPrefs.Save();
                Application.LoadLevel(5);
            }
        }

        // Drawn in every stage and state, at the top right of the canvas.
        GUI.skin = exit;
        if(GUI.Button(new Rect(900, 0, 54, 54), string.Empty)) {
            audio.PlayOneShot(tap);
            PlayerPrefs.SetInt("scenario", 0);
            PlayerPrefs.Save();
            Time.timeScale = 1;
            Application.LoadLevel(0);
        }
    }




    // Update is called once per frame
    void Update() {
        // Flight runs only in stages 0 and 1 and only until complete or exploded is set; audio is
        // handled every frame regardless.
        if(!complete && !exploded && step < 2) {
            elapsedTime = Time.time - startTime;
            determineDirection();
            thrusters.ThrustShipOn(choice, mainThrust, sideThrust);
            blowWind();
           
        
        }
        handleAudio();
    }

    /// <summary>
    /// Any ongoing contact counts as a landing, with no check on speed or on what was hit.
    /// </summary>
    private void OnCollisionStay(Collision hitInfo) {
        complete = true;
    }
    void OnCollisionEnter(Collision hitInfo) {
    }
    /// <summary>
    /// choice is not cleared while a finger is down, so it carries over from the last frame and
    /// each touch refines it: a side touch after Bottom becomes the combined thruster, and a centre
    /// touch after a side one does the same.
    /// </summary>
    private void determineDirection() {
        if (!started && Input.touchCount != 0) {
            started = true;
            Time.timeScale = 1;
        }
        if(Input.touchCount == 0) {
            choice = PlayerMoveEnum.Undetermined;
            engineLight.enabled = false;
            return;
        }
        // With fuel at or below 0 the previous choice is kept rather than reset.
        if(fuel > 0) {
            foreach(Touch touch in Input.touches) {
                // Thirds use integer division, e.g. width 1000 gives 333 and 666. In stage 0 a
                // left touch matches no branch and a right touch fails the inner check below, so
                // only the main thruster works.
                if(touch.position.x <= Screen.width / 3 && step>0) {
                    if(choice == PlayerMoveEnum.BottomThruster) {
                        choice = PlayerMoveEnum.LeftBottomThruster;
                    } else {
                        choice = PlayerMoveEnum.LeftThruster;
                    }
                } else if(touch.position.x > 2 * Screen.width / 3 && step >0) {
                    if(choice == PlayerMoveEnum.BottomThruster) {
                        choice = PlayerMoveEnum.RightBottomThruster;
                    } else {
                        choice = PlayerMoveEnum.RightThruster;
                    }
                } else if(touch.position.x > Screen.width / 3) {
                    if(touch.position.x <= 2 * Screen.width / 3) {
                        engineLight.enabled = true;
                        // Touches are read in order, so left then centre gives Left then
                        // LeftBottomThruster, and centre then left ends the same way.
                        switch(choice) {
                            case PlayerMoveEnum.RightThruster:
                                choice = PlayerMoveEnum.RightBottomThruster;
                                break;
                            case PlayerMoveEnum.LeftThruster:
                                choice = PlayerMoveEnum.LeftBottomThruster;
                                break;
                            default:
                                choice = PlayerMoveEnum.BottomThruster;
                                break;
                        }
                        engineLight.enabled = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does nothing unless Globals has IsSoundOn. The source starts when a Vertical or Horizontal
    /// axis is non-zero or playAudio is true and stops otherwise; the isPlaying checks keep it from
    /// restarting each frame.
    /// </summary>
    private void handleAudio(bool playAudio=false) {
        if(!Globals.HasSetting(Setting.IsSoundOn)) {
            return;
        }
        if(Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0 || playAudio) {
            if(!audio.isPlaying) {
                audio.Play();
            }
        } else if(audio.isPlaying) {
            audio.Stop();
        }
    }

    private void explode() {
        if(Globals.HasSetting(Setting.IsSoundOn)) {
            AudioSource.PlayClipAtPoint(SoundExplosion, new Vector3(0, 0));
        }
        // The int overload excludes the upper bound, so any index from 0 to Length - 1 is picked;
        // an empty array makes the lookup throw.
        int index = Random.Range(0, shipExplosions.Length);
        Instantiate(shipExplosions[index], transform.position, transform.rotation);

        // The ship object is kept but hidden, scaled to zero and moved 5 units down, while its
        // shadow object is destroyed.
        transform.localScale = new Vector3(0, 0, 0);
        transform.Translate(new Vector3(0, -5, 0));
        Destroy(shadow);
    
    }
    /// <summary>
    /// Pushes along x by wind each flying frame; wind is 1 from Awake, so the push is towards +x.
    /// </summary>
    private void blowWind() {
        Vector3 force = new Vector3(wind, 0, 0);
        Globals.PlayerShip.AddForce(force);
    }
}
