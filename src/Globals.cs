/*
 * What the ship scripts share: the ship's body and its three thruster particle systems, set by the
 * ship of the running scene, and the player's settings.
 */
using UnityEngine;

public class Globals {
    public static ParticleSystem BottomThruster;
    public static ParticleSystem LeftThruster;
    public static ParticleSystem RightThruster;
    public static Rigidbody PlayerShip;

    public static bool HasSetting(Setting setting) {
        Setting settings = Setting.None;
        // Settings shows the sound as ON for any stored value but 0.
        if (PlayerPrefs.GetInt("sound", 1) != 0) {
            settings |= Setting.IsSoundOn;
        }
        return (settings & setting) == setting;
    }
}
