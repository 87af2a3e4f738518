/*
 * Shows a parts-upgrade screen where the player picks one of five main thrusters, side-thruster
 * sets and fuel tanks, buys locked ones with the "stars" balance, and sees the resulting total
 * mass and thrust. Start loads the fixed part tables, plus the owned flags and selections from
 * PlayerPrefs. OnGUI draws the list for the category held in cad, handles selection and purchase,
 * and shows the totals, while Update spins the 3D model of the open category. Purchases are saved
 * to PlayerPrefs at once, but selections and the derived mass, thrust and fuel values are written
 * only when the exit button is pressed, just before the scene at build index 0 is loaded.
 */
using UnityEngine;

public class Customize : MonoBehaviour {

    public GUISkin bg;

    public GUISkin text;

    public GUISkin leftArrow;

    public GUISkin rightArrow;

    /// <summary>
    /// Overlay images for the part diagram: CAD0 is drawn every frame, and one of CAD1 to CAD3 is
    /// drawn on top of it to match the open category.
    /// </summary>
    public GUISkin CAD0;

    public GUISkin CAD1;

    public GUISkin CAD2;

    public GUISkin CAD3;

    public GUISkin exit;

    /// <summary>
    /// Skin for the three category buttons, which have no label and sit over the diagram.
    /// </summary>
    public GUISkin none;

    public GUISkin star;

    /// <summary>
    /// Models turned by Update: main when cad is 3, side when cad is 1, fuelObj when cad is 2.
    /// </summary>
    public GameObject main;

    public GameObject side;

    public GameObject fuelObj;

    public AudioClip tap;

    /// <summary>
    /// Indices of the selected entries, used directly to index the five-entry tables below, so
    /// values read from PlayerPrefs must lie in 0 to 4.
    /// </summary>
    int mainThrusterID;

    int sideThrustersID;

    int fuelTankID;

    string[] mainThrusterStr;

    string[] sideThrustersStr;

    string[] fuelTankStr;

    /// <summary>
    /// Per-part mass in tons, summed over the three selections for the "Total mass" readout and the
    /// saved "mass" value.
    /// </summary>
    float[] mainThrusterMass;

    float[] sideThrustersMass;

    float[] fuelTankMass;

    int[] mainThrusterThrust;

    int[] sideThrustersThrust;

    /// <summary>
    /// Owned flags, where only a value of exactly 1 counts as owned; entry 0 of each category
    /// defaults to owned.
    /// </summary>
    int[] mainThrusterBuy;

    int[] sideThrustersBuy;

    int[] fuelTankBuy;

    /// <summary>
    /// Star costs per entry; entry 0 is never assigned and stays 0, and it has no buy button while
    /// its owned flag is 1.
    /// </summary>
    int[] mainThrusterPrice;

    int[] sideThrustersPrice;

    int[] fuelTankPrice;

    /// <summary>
    /// Fuel units per tank, parallel to fuelTankStr and saved as "fuel" on exit.
    /// </summary>
    int[] fuel;

    /// <summary>
    /// Open category: 1 side thrusters, 2 fuel tank, 3 main thruster; the screen starts on side
    /// thrusters.
    /// </summary>
    int cad = 1;

	void Start () 
    {
        // A stored 0 for "music" mutes all audio through the global listener, while a 0 for
        // "sound" only silences this object's AudioSource, which plays the tap clicks.
        if (PlayerPrefs.GetInt("music", 1) == 0)
        {
            AudioListener.volume = 0;
        }
        if (PlayerPrefs.GetInt("sound", 1) == 0)
        {
            audio.volume = 0;
        }

        // Defaults of 0 pick the first entry, which is also the one owned by default, so a fresh
        // install starts with an owned loadout.
        mainThrusterID = PlayerPrefs.GetInt("mainThrusterSetting", 0);
        sideThrustersID = PlayerPrefs.GetInt("sideThrustersSetting", 0);
        fuelTankID = PlayerPrefs.GetInt("fuelTankSetting", 0);

        mainThrusterStr = new string[5];
        sideThrustersStr = new string[5];
        fuelTankStr = new string[5];

        mainThrusterStr[0] = "Saturn 8";
        mainThrusterStr[1] = "Saturn 10";
        mainThrusterStr[2] = "Saturn 12";
        mainThrusterStr[3] = "Saturn 16";
        mainThrusterStr[4] = "Saturn 20";

        sideThrustersStr[0] = "Delta 5";
        sideThrustersStr[1] = "Delta 6";
        sideThrustersStr[2] = "Delta 7";
        sideThrustersStr[3] = "Delta 8";
        sideThrustersStr[4] = "Delta 10";

        fuelTankStr[0] = "75 units";
        fuelTankStr[1] = "100 units";
        fuelTankStr[2] = "150 units";
        fuelTankStr[3] = "200 units";
        fuelTankStr[4] = "300 units";

        mainThrusterMass = new float[5];
        sideThrustersMass = new float[5];
        fuelTankMass = new float[5];
        mainThrusterMass[0] = 0.4f;
        mainThrusterMass[1] = 0.8f;
        mainThrusterMass[2] = 1f;
        mainThrusterMass[3] = 1.5f;
        mainThrusterMass[4] = 2f;

        sideThrustersMass[0] = 0.4f;
        sideThrustersMass[1] = 0.8f;
        sideThrustersMass[2] = 1f;
        sideThrustersMass[3] = 1.2f;
        sideThrustersMass[4] = 1.4f;

        fuelTankMass[0] = 0.25f;
        fuelTankMass[1] = 0.5f;
        fuelTankMass[2] = 1f;
        fuelTankMass[3] = 2f;
        fuelTankMass[4] = 4f;

        mainThrusterThrust = new int[5];
        sideThrustersThrust = new int[5];
        mainThrusterThrust[0] = 800;
        mainThrusterThrust[1] = 1200;
        mainThrusterThrust[2] = 4000;
        mainThrusterThrust[3] = 12000;
        mainThrusterThrust[4] = 40000;

        sideThrustersThrust[0] = 800;
        sideThrustersThrust[1] = 1000;
        sideThrustersThrust[2] = 1500;
        sideThrustersThrust[3] = 3000;
        sideThrustersThrust[4] = 6000;

        fuel = new int[5];
        fuel[0] = 75;
        fuel[1] = 100;
        fuel[2] = 150;
        fuel[3] = 200;
        fuel[4] = 300;

        mainThrusterBuy = new int[5];
        sideThrustersBuy = new int[5];
        fuelTankBuy = new int[5];
        // Only entry 0 defaults to owned; the keys are the prefix plus the index, matching the
        // keys OnGUI writes on purchase.
        mainThrusterBuy[0] = PlayerPrefs.GetInt("MainThruster0", 1);
        mainThrusterBuy[1] = PlayerPrefs.GetInt("MainThruster1", 0);
        mainThrusterBuy[2] = PlayerPrefs.GetInt("MainThruster2", 0);
        mainThrusterBuy[3] = PlayerPrefs.GetInt("MainThruster3", 0);
        mainThrusterBuy[4] = PlayerPrefs.GetInt("MainThruster4", 0);
        sideThrustersBuy[0] = PlayerPrefs.GetInt("SideThrusters0", 1);
        sideThrustersBuy[1] = PlayerPrefs.GetInt("SideThrusters1", 0);
        sideThrustersBuy[2] = PlayerPrefs.GetInt("SideThrusters2", 0);
        sideThrustersBuy[3] = PlayerPrefs.GetInt("SideThrusters3", 0);
        sideThrustersBuy[4] = PlayerPrefs.GetInt("SideThrusters4", 0);
        fuelTankBuy[0] = PlayerPrefs.GetInt("FuelTank0", 1);
        fuelTankBuy[1] = PlayerPrefs.GetInt("FuelTank1", 0);
        fuelTankBuy[2] = PlayerPrefs.GetInt("FuelTank2", 0);
        fuelTankBuy[3] = PlayerPrefs.GetInt("FuelTank3", 0);
        fuelTankBuy[4] = PlayerPrefs.GetInt("FuelTank4", 0);

        // New int arrays start at zero, so only indices 1 to 4 need prices.
        mainThrusterPrice = new int[5];
        sideThrustersPrice = new int[5];
        fuelTankPrice = new int[5];
        mainThrusterPrice[1] = 30;
        mainThrusterPrice[2] = 80;
        mainThrusterPrice[3] = 200;
        mainThrusterPrice[4] = 500;

        sideThrustersPrice[1] = 30;
        sideThrustersPrice[2] = 100;
        sideThrustersPrice[3] = 200;
        sideThrustersPrice[4] = 500;

        fuelTankPrice[1] = 50;
        fuelTankPrice[2] = 100;
        fuelTankPrice[3] = 300;
        fuelTankPrice[4] = 600;
    }

	void Update () 
    {
        // Only the open category's model turns, at 130 degrees per second about its local z axis;
        // scaling by Time.deltaTime keeps the speed independent of frame rate.
        if (cad == 1)
        {
            side.transform.Rotate(Vector3.forward * Time.deltaTime * 130);
        }
        if (cad == 2)
        {
            fuelObj.transform.Rotate(Vector3.forward * Time.deltaTime * 130);
        }
        if (cad == 3)
        {
            main.transform.Rotate(Vector3.forward * Time.deltaTime * 130);
        }
	}

    void OnGUI()
    {
        // Every Rect below is laid out in the coordinate space set by this matrix.
        GUI.matrix = Utils.resizeScreen();
        GUI.skin = star;
        GUI.Box(new Rect(10, 5, 32, 32), string.Empty);
        // The star balance is read from PlayerPrefs on every GUI pass, so a purchase shows up on
        // the next pass.
        GUI.skin = text;
        // Font sizes are set on the shared skin's styles, which persist across calls and frames,
        // so each draw sets the size it needs before using the skin.
        GUI.skin.box.fontSize = 26;
        GUI.Box(new Rect(10, 5, 120, 32), string.Empty + PlayerPrefs.GetInt("stars",0));

        GUI.skin = exit;
        if (GUI.Button(new Rect(900, 0, 54, 54), string.Empty))
        {
            audio.PlayOneShot(tap);
            // Exit saves the derived loadout values plus the three selection indices, so Start
            // restores the choices next time; with every selection at index 2, mass is 1 + 1 + 1 =
            // 3 and fuel is 150.
            PlayerPrefs.SetFloat("mass", fuelTankMass[fuelTankID] + sideThrustersMass[sideThrustersID] + mainThrusterMass[mainThrusterID]);
            PlayerPrefs.SetInt("mainThruster", mainThrusterThrust[mainThrusterID]);
            PlayerPrefs.SetInt("sideThrusters", sideThrustersThrust[sideThrustersID]);
            PlayerPrefs.SetInt("fuel", fuel[fuelTankID]);
            PlayerPrefs.SetInt("mainThrusterSetting", mainThrusterID);
            PlayerPrefs.SetInt("sideThrustersSetting", sideThrustersID);
            PlayerPrefs.SetInt("fuelTankSetting", fuelTankID);
            Application.LoadLevel(0);
        }

        if (cad == 3)
        {
            GUI.skin = text;
            GUI.skin.box.fontSize = 40;
            GUI.Box(new Rect(10, 50, 356, 100), "Main Thruster:");

            // One row per entry at y = 50 + 60 * (i + 1), so i = 0 sits at 110 and i = 4 at 350;
            // the text color marks the state: green selected, white owned, red locked.
            for (int i = 0; i < mainThrusterStr.Length; i++)
            {
                GUI.skin = text;
                GUI.skin.button.fontSize = 35;
                if (mainThrusterID == i)
                {
                    GUI.contentColor = Color.green;
                }
                else if (mainThrusterBuy[i] == 1)
                {
                    GUI.contentColor = Color.white;
                }
                else
                {
                    GUI.contentColor = Color.red;
                }
                // Because of the &&, clicking a locked name does nothing, and only owned entries
                // can become selected.
                if (GUI.Button(new Rect(5, 50 + 60 * (i + 1), 200, 50), mainThrusterStr[i]) && mainThrusterBuy[i] == 1)
                {
                    mainThrusterID = i;
                }
                // Locked entries also get a buy button to their right, with a star icon beside it.
                if (mainThrusterBuy[i] != 1)
                {
                    GUI.skin.button.fontSize = 25;
                    GUI.contentColor = Color.white;
                    if (GUI.Button(new Rect(210, 50 + 60 * (i + 1), 150, 50), "BUY: " + mainThrusterPrice[i]))
                    {
                        audio.PlayOneShot(tap);
                        // A purchase needs a balance of at least the price: with 100 stars and
                        // price 80 the entry unlocks and 20 remain, while a shortfall only plays
                        // the tap; buying does not select the entry.
                        if (PlayerPrefs.GetInt("stars", 0) >= mainThrusterPrice[i])
                        {
                            mainThrusterBuy[i] = 1;
                            PlayerPrefs.SetInt("MainThruster" + i, 1);
                            PlayerPrefs.SetInt("stars", PlayerPrefs.GetInt("stars", 0) - mainThrusterPrice[i]);
                        }

                    }
                    GUI.skin = star;
                    GUI.Box(new Rect(347, 55 + 61 * (i + 1), 32, 32), string.Empty);
                }
            }
            
        }

        // Same layout and rules as the main thruster list, except that the name button plays the
        // tap sound on every click, even when the entry is locked.
        if (cad == 1)
        {
            GUI.skin = text;
            GUI.skin.box.fontSize = 40;
            GUI.Box(new Rect(15, 50, 356, 100), "Side Thrusters:");
            for (int i = 0; i < sideThrustersStr.Length; i++)
            {
                GUI.skin = text;
                GUI.skin.button.fontSize = 35;
                if (sideThrustersID == i)
                {
                    GUI.contentColor = Color.green;
                }
                else if (sideThrustersBuy[i] == 1)
                {
                    GUI.contentColor = Color.white;
                }
                else
                {
                    GUI.contentColor = Color.red;
                }
                if (GUI.Button(new Rect(5, 50 + 60 * (i + 1), 200, 50), sideThrustersStr[i]))
                {
                    audio.PlayOneShot(tap);
                    if (sideThrustersBuy[i] == 1)
                    {
                        sideThrustersID = i;
                    }
                }
                if (sideThrustersBuy[i] != 1)
                {
                    GUI.skin.button.fontSize = 25;
                    GUI.contentColor = Color.white;
                    if (GUI.Button(new Rect(210, 50 + 60 * (i + 1), 150, 50), "BUY: " + sideThrustersPrice[i]))
                    {
                        audio.PlayOneShot(tap);
                        if (PlayerPrefs.GetInt("stars", 0) >= sideThrustersPrice[i])
                        {
                            sideThrustersBuy[i] = 1;
                            PlayerPrefs.SetInt("SideThrusters" + i, 1);
                            PlayerPrefs.SetInt("stars", PlayerPrefs.GetInt("stars", 0) - sideThrustersPrice[i]);
                        }

                    }
                    GUI.skin = star;
                    GUI.Box(new Rect(347, 55 + 61 * (i + 1), 32, 32), string.Empty);
                }
            }
        }

        // Same list logic for fuel tanks, using fuelTankBuy and fuelTankPrice.
        if (cad == 2)
        {
            GUI.skin = text;
            GUI.skin.box.fontSize = 40;
            GUI.Box(new Rect(55, 50, 256, 100), "Fuel Tank:");
            for (int i = 0; i < fuelTankStr.Length; i++)
            {
                GUI.skin = text;
                GUI.skin.button.fontSize = 35;
                if (fuelTankID == i)
                {
                    GUI.contentColor = Color.green;
                }
                else if (fuelTankBuy[i] == 1)
                {
                    GUI.contentColor = Color.white;
                }
                else
                {
                    GUI.contentColor = Color.red;
                }
                if (GUI.Button(new Rect(5, 50 + 60 * (i + 1), 200, 50), fuelTankStr[i]))
                {
                    audio.PlayOneShot(tap);
                    if (fuelTankBuy[i] == 1)
                    {
                        fuelTankID = i;
                    }
                }
                if (fuelTankBuy[i] != 1)
                {
                    GUI.skin.button.fontSize = 25;
                    GUI.contentColor = Color.white;
                    if (GUI.Button(new Rect(210, 50 + 60 * (i + 1), 150, 50), "BUY: " + fuelTankPrice[i]))
                    {
                        audio.PlayOneShot(tap);
                        if (PlayerPrefs.GetInt("stars", 0) >= fuelTankPrice[i])
                        {
                            fuelTankBuy[i] = 1;
                            PlayerPrefs.SetInt("FuelTank" + i, 1);
                            PlayerPrefs.SetInt("stars", PlayerPrefs.GetInt("stars", 0) - fuelTankPrice[i]);
                        }

                    }
                    GUI.skin = star;
                    GUI.Box(new Rect(347, 55 + 61 * (i + 1), 32, 32), string.Empty);
                }
            }
        }

        // Resets the content color left over from the last list row, so the labels below start
        // white.
        GUI.contentColor = Color.white;

        GUI.skin = text;
        GUI.skin.box.fontSize = 40;
        GUI.Box(new Rect(500, 530, 356, 100), "Total mass:");
        GUI.skin = text;
        GUI.skin.box.fontSize = 30;
        GUI.contentColor = Color.green;
        // The "0.0" format rounds to one decimal; with every selection at index 3 this gives 2 +
        // 1.2 + 1.5 = 4.7 tons.
        GUI.Box(new Rect(580, 580, 200, 100), (fuelTankMass[fuelTankID] + sideThrustersMass[sideThrustersID] + mainThrusterMass[mainThrusterID]).ToString("0.0") + " tons");

        GUI.skin = text;
        GUI.contentColor = Color.white;
        GUI.skin.box.fontSize = 40;
        GUI.Box(new Rect(100, 530, 386, 100), "Average thrust:");
        GUI.skin = text;
        GUI.skin.box.fontSize = 30;
        GUI.contentColor = Color.green;
        // The side thruster value is counted twice; with index 0 everywhere the readout is 2 * 800
        // + 800 = 2400 KN.
        GUI.Box(new Rect(180, 580, 200, 100), (2 * sideThrustersThrust[sideThrustersID] + mainThrusterThrust[mainThrusterID]).ToString("0") + " KN");

        // The base image is drawn first, so the category overlay lands on top of it.
        GUI.skin = CAD0;
        GUI.Box(new Rect(440, 10, 500, 500), string.Empty);
        if (cad == 1)
        {
            GUI.skin = CAD1;
            GUI.Box(new Rect(440, 10, 500, 500), string.Empty);
        }
        if (cad == 2)
        {
            GUI.skin = CAD2;
            GUI.Box(new Rect(440, 10, 500, 500), string.Empty);
        }
        if (cad == 3)
        {
            GUI.skin = CAD3;
            GUI.Box(new Rect(440, 10, 500, 500), string.Empty);
        }

        // These buttons are drawn after the diagram so they sit over it; from top to bottom the
        // squares pick side thrusters, fuel tank, then main thruster.
        GUI.skin = none;
        if (GUI.Button(new Rect(450, 30, 135, 135), string.Empty))
        {
            audio.PlayOneShot(tap);
            cad = 1;
        }
        if (GUI.Button(new Rect(450, 190, 135, 135), string.Empty))
        {
            audio.PlayOneShot(tap);
            cad = 2;
        }
        if (GUI.Button(new Rect(450, 345, 135, 135), string.Empty))
        {
            audio.PlayOneShot(tap);
            cad = 3;
        }
    }
}
