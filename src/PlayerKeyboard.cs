/*
 * The level's ship. Start reads the lander that the shed saved and the planet's wind. Each frame,
 * until the landing is complete or the ship explodes, touches by screen thirds and the arrow keys
 * fire the thrusters while fuel lasts, and the wind pushes. A gentle touchdown on the landing pad
 * earns stars, kept per planet under its name; a hard one explodes the ship.
 */
using UnityEngine;

public class PlayerKeyboard : MonoBehaviour
{
    public ParticleSystem bottomThruster;
    public ParticleSystem leftThruster;
    public ParticleSystem rightThruster;
    public GameObject shadow;
    public AudioClip SoundExplosion;
    public AudioClip tap;
    public GameObject[] shipExplosions;
    public Light engineLight;
    public TextAsset csv;
    public GUISkin windLeft, windRight, windValue, bg, exit, star;

    public bool complete;
    public bool exploded;
    private Thrusters thrusters;
    private Exoplanet[] planets;
    private PlayerMoveEnum choice;
    private float wind;
    private float fuel;
    private float fuelMax;
    private int mainThrust;
    private int sideThrust;
    private int stars;

    void Start() {
        Globals.BottomThruster = bottomThruster;
        Globals.LeftThruster = leftThruster;
        Globals.RightThruster = rightThruster;
        Globals.PlayerShip = rigidbody;
        Globals.PlayerShip.mass = PlayerPrefs.GetFloat("mass", 3);
        mainThrust = PlayerPrefs.GetInt("mainThruster", 2000);
        sideThrust = PlayerPrefs.GetInt("sideThrusters", 600);
        fuelMax = PlayerPrefs.GetInt("fuel", 50);
        fuel = fuelMax;
        wind = PlayerPrefs.GetFloat("wind", 0);
        if(PlayerPrefs.GetInt("music", 1) == 0) {
            AudioListener.volume = 0;
        }
        if(PlayerPrefs.GetInt("sound", 1) == 0) {
            audio.volume = 0;
        }
        planets = Utils.LoadPlanets(csv, null, false);
        thrusters = new Thrusters();
        engineLight.enabled = false;
    }

    void Update() {
        choice = PlayerMoveEnum.Undetermined;
        if(!complete && !exploded) {
            determineDirection();
            blowWind();
            // The camera setting stores 1 for DYNAMIC: the camera follows the ship sideways.
            if(PlayerPrefs.GetInt("camera", 1) == 1) {
                Vector3 view = Camera.main.transform.position;
                Camera.main.transform.position = new Vector3(transform.position.x, view.y, view.z);
            }
        }
        thrusters.ThrustShipOn(choice, mainThrust, sideThrust);
        if(choice != PlayerMoveEnum.Undetermined) {
            fuel = Mathf.Max(0, fuel - 10 * Time.deltaTime);
        }
        handleAudio();
    }

    // Left and right thirds of the screen fire the side thrusters, the centre the main one; the up,
    // left and right arrows do the same.
    private void determineDirection() {
        bool main = Input.GetAxis("Vertical") > 0;
        bool left = Input.GetAxis("Horizontal") < 0;
        bool right = Input.GetAxis("Horizontal") > 0;
        foreach(Touch touch in Input.touches) {
            if(touch.position.x <= Screen.width / 3) {
                left = true;
            } else if(touch.position.x > 2 * Screen.width / 3) {
                right = true;
            } else {
                main = true;
            }
        }
        if(fuel <= 0) {
            main = left = right = false;
        }
        engineLight.enabled = main;
        if(main) {
            choice = left ? PlayerMoveEnum.LeftBottomThruster : right ? PlayerMoveEnum.RightBottomThruster : PlayerMoveEnum.BottomThruster;
        } else {
            choice = left ? PlayerMoveEnum.LeftThruster : right ? PlayerMoveEnum.RightThruster : PlayerMoveEnum.Undetermined;
        }
    }

    void OnCollisionEnter(Collision hitInfo) {
        if(complete || exploded) {
            return;
        }
        float speed = hitInfo.relativeVelocity.magnitude;
        if(speed > 4) {
            explode();
        } else if(hitInfo.gameObject.tag == "LandingPad") {
            LandingPad pad = hitInfo.gameObject.GetComponent("LandingPad") as LandingPad;
            pad.Activate();
            land(speed);
        } else if(speed > 2) {
            explode();
        }
    }

    // One star for the landing, one more for a touchdown slower than 1, one more with half the fuel
    // left. The planet keeps its best, and what beats it is added to the total.
    private void land(float speed) {
        complete = true;
        stars = 1;
        if(speed < 1) {
            stars++;
        }
        if(fuel >= fuelMax / 2) {
            stars++;
        }
        string level = PlayerPrefs.GetString("level");
        int best = PlayerPrefs.GetInt(level, 0);
        if(stars > best) {
            PlayerPrefs.SetInt("stars", PlayerPrefs.GetInt("stars", 0) + stars - best);
            PlayerPrefs.SetInt(level, stars);
            PlayerPrefs.Save();
        }
    }

    private void OnGUI() {
        GUI.matrix = Utils.resizeScreen();
        GUI.skin = windValue;
        GUI.skin.box.fontSize = 30;
        GUI.contentColor = Color.white;
        GUI.Box(new Rect(10, 5, 400, 40), PlayerPrefs.GetString("level"));
        GUI.Box(new Rect(10, 45, 250, 40), "fuel: " + fuel.ToString("0") + "u");
        GUI.skin = wind < 0 ? windLeft : windRight;
        GUI.Box(new Rect(420, 5, 64, 64), string.Empty);
        GUI.skin = windValue;
        GUI.Box(new Rect(490, 5, 150, 64), Mathf.Abs(wind).ToString("0.0"));

        if(complete || exploded) {
            GUI.skin = bg;
            GUI.Box(new Rect(230, 140, 500, 360), string.Empty);
            GUI.skin = windValue;
            GUI.skin.box.fontSize = 60;
            GUI.Box(new Rect(230, 150, 500, 100), complete ? "LANDED!" : "CRASHED!");
            GUI.skin = star;
            for(int i = 0; i < stars; i++) {
                GUI.Box(new Rect(370 + i * 80, 270, 64, 64), string.Empty);
            }
            GUI.skin = windValue;
            GUI.skin.button.fontSize = 40;
            if(GUI.Button(new Rect(240, 430, 150, 50), "Menu")) {
                backToLevelChoice();
            }
            int next = PlayerPrefs.GetInt("levelIndex", 0) + 1;
            if(complete && next < planets.Length && GUI.Button(new Rect(570, 430, 150, 50), "Next")) {
                audio.PlayOneShot(tap);
                PlayerPrefs.SetInt("currentCampaign", next / 15);
                Utils.setLevel(planets[next], next);
            }
        }

        GUI.skin = exit;
        if(GUI.Button(new Rect(900, 0, 54, 54), string.Empty)) {
            backToLevelChoice();
        }
    }

    // The level choice reopens the campaign it was left on.
    private void backToLevelChoice() {
        audio.PlayOneShot(tap);
        PlayerPrefs.SetInt("FromGameplay", 1);
        PlayerPrefs.Save();
        Application.LoadLevel(2);
    }

    private void handleAudio() {
        if(!Globals.HasSetting(Setting.IsSoundOn)) {
            return;
        }
        if(choice != PlayerMoveEnum.Undetermined) {
            if(!audio.isPlaying) {
                audio.Play();
            }
        } else if(audio.isPlaying) {
            audio.Stop();
        }
    }

    // As in the tutorial, the ship is hidden rather than destroyed: the landing pad and the meteors
    // read this script every frame.
    private void explode() {
        exploded = true;
        if(Globals.HasSetting(Setting.IsSoundOn)) {
            AudioSource.PlayClipAtPoint(SoundExplosion, new Vector3(0, 0));
        }
        int index = Random.Range(0, shipExplosions.Length);
        Instantiate(shipExplosions[index], transform.position, transform.rotation);
        transform.localScale = new Vector3(0, 0, 0);
        transform.Translate(new Vector3(0, -5, 0));
        Destroy(shadow);
        rigidbody.isKinematic = true;
    }

    private void blowWind() {
        Globals.PlayerShip.AddForce(new Vector3(wind, 0, 0));
    }
}
