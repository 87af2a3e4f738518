/*
 * Drives the menu ship: it sets the same Globals parts as the tutorial ship, fires the bottom
 * thruster with thrust 2000 and side thrust 600 from Start and every Update, and reacts to
 * collisions. Anything faster than 4 explodes; a LandingPad hit at 4 or less is activated;
 * elsewhere, above 2 explodes. E.g. 3 on a pad activates it, 3 on the ground explodes.
 */
using UnityEngine;

public class ShipMenu : MonoBehaviour
{
    public ParticleSystem bottomThruster;
    public ParticleSystem leftThruster;
    public ParticleSystem rightThruster;
    public AudioClip SoundExplosion;
    public GameObject[] shipExplosions;
    public GUISkin windLeft, windRight, windValue;
    private Thrusters thrusters;
    private float wind;

    private void Awake() {
        Globals.BottomThruster = bottomThruster;
        Globals.LeftThruster = leftThruster;
        Globals.RightThruster = rightThruster;
        Globals.PlayerShip = rigidbody;
        wind = Random.Range(-5f, 5f);
    }

    private void Start() {
        thrusters = new Thrusters();
        thrusters.ThrustShipOn(PlayerMoveEnum.BottomThruster,2000,600);
    }

    private void Update() {
        if (thrusters != null) {
            thrusters.ThrustShipOn(PlayerMoveEnum.BottomThruster, 2000, 600);
        }
        handleAudio();
    }
    void OnCollisionEnter(Collision hitInfo) {
        print(hitInfo.relativeVelocity.magnitude);
        if(hitInfo.relativeVelocity.magnitude > 4) {
            explode();
        } else if(hitInfo.gameObject.tag == "LandingPad") {
            // If the tagged object has no LandingPad component, pad is null and Activate throws.
            LandingPad pad = hitInfo.gameObject.GetComponent("LandingPad") as LandingPad;
            pad.Activate();
        } else if(hitInfo.relativeVelocity.magnitude > 2) {
            explode();
        }
    }
    private void handleAudio(bool playAudio = false) {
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
        int index = Random.Range(0, shipExplosions.Length);
        Instantiate(shipExplosions[index], transform.position, transform.rotation);
        // Unlike the tutorial ship, the whole object is destroyed, which also ends its Update.
        Destroy(gameObject);
    }

    private void blowWind() {
        Vector3 force = new Vector3(wind, 0, 0);
        Globals.PlayerShip.AddForce(force);
    }
}
