/*
 * Drives the level-choice screen, which has two views: a grid of campaigns and a grid of one
 * campaign's planets. Start loads the planets from the CSV, using the skin dictionary to give each
 * planet its look. It reopens the last campaign when the player returns from gameplay and loads an
 * interstitial ad. OnGUI draws a stats bar, then either the campaign grid or the planet grid,
 * depending on main. Unlocking is chained through star counts stored in PlayerPrefs under each
 * planet's name. A planet needs stars on the planet before it, and a campaign needs stars on the
 * last planet of the campaign before it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelChoice : MonoBehaviour
{
	public GUISkin bg;
	public GUISkin coldMercurian;
	public GUISkin warmMercurian;
	public GUISkin hotMercurian;
	public GUISkin coldSubTerran;
	public GUISkin warmSubTerran;
	public GUISkin hotSubTerran;
	public GUISkin coldTerran;
	public GUISkin warmTerran;
	public GUISkin hotTerran;
	public GUISkin coldSuperTerran;
	public GUISkin warmSuperTerran;
	public GUISkin hotSuperTerran;
	public GUISkin coldNeptunian;
	public GUISkin warmNeptunian;
	public GUISkin hotNeptunian;
	public GUISkin coldJovian;
	public GUISkin warmJovian;
	public GUISkin hotJovian;
	public GUISkin grayPlanet;
	public GUISkin text;
	public GUISkin campaign;
	public GUISkin exit;
	public GUISkin star;
	public GUISkin gameFont;

	public TextAsset csv;
	public AudioClip tap;
	Exoplanet[] planets;
	bool main = true;
	bool loading = false;
	/// <summary>
	/// Number of campaign slots; it sizes campaignShown, and each campaign is treated as 15
	/// consecutive entries of planets.
	/// </summary>
	int CAMPAIGNS = 44;
	/// <summary>
	/// One flag per campaign; OnGUI draws the planet grid of every campaign whose flag is true.
	/// </summary>
	bool[] campaignShown;
	/// <summary>
	/// Campaign page: 0 shows campaign ids 0 to 20, and any other value shows ids 21 to 41.
	/// </summary>
	int camp_group;
	GoogleMobileAds.Api.InterstitialAd interstitial;
	/// <summary>
	/// Limits the ad to one display per scene instance; the showAds pref set by Menu limits it to
	/// one per menu visit.
	/// </summary>
	bool showAd=true;
	public float vSbarValue;
	/// <summary>
	/// Maps planet-type names to skins so LoadPlanets can attach a skin to each planet.
	/// </summary>
	public Dictionary<string,GUISkin> skins;
	private void Awake()
	{
	}
	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.GetInt ("music", 1) == 0) {
			AudioListener.volume=0;
		}
		if (PlayerPrefs.GetInt ("sound", 1) == 0) {
			audio.volume=0;
		}
		skins = new Dictionary<string, GUISkin> ();
		skins.Add ("coldMercurian", coldMercurian);
		skins.Add ("warmMercurian", warmMercurian);
		skins.Add ("hotMercurian", hotMercurian);
		skins.Add ("coldSubTerran", coldSubTerran);
		skins.Add ("warmSubTerran", warmSubTerran);
		skins.Add ("hotSubTerran", hotSubTerran);
		skins.Add ("coldTerran", coldTerran);
		skins.Add ("warmTerran", warmTerran);
		skins.Add ("hotTerran", hotTerran);
		skins.Add ("coldSuperTerran", coldSuperTerran);
		skins.Add ("warmSuperTerran", warmSuperTerran);
		skins.Add ("hotSuperTerran", hotSuperTerran);
		skins.Add ("coldNeptunian", coldNeptunian);
		skins.Add ("warmNeptunian", warmNeptunian);
		skins.Add ("hotNeptunian", hotNeptunian);
		skins.Add ("coldJovian", coldJovian);
		skins.Add ("warmJovian", warmJovian);
		skins.Add ("hotJovian", hotJovian);

		planets = Utils.LoadPlanets (csv, skins, true);
		campaignShown = new bool[CAMPAIGNS];
		for (int i=0; i<CAMPAIGNS; i++) {
			campaignShown [i] = false;
		}
		// Coming back from gameplay skips the campaign grid and opens the stored campaign; the
		// flag is cleared so a later visit starts on the grid.
		if (PlayerPrefs.GetInt ("FromGameplay", 0) == 1) {
			int campaign=PlayerPrefs.GetInt ("currentCampaign", 0);
			campaignShown [campaign] = true;
			main = false;
			PlayerPrefs.SetInt ("FromGameplay", 0);
			PlayerPrefs.Save();
		}
		// Initialize an InterstitialAd.
		interstitial = new GoogleMobileAds.Api.InterstitialAd ("YOUR_AD_UNIT_ID");		
		
		// Create an empty ad request.
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder ().Build ();
		// Load the interstitial with the request.
		interstitial.LoadAd (request);
	}

	// Update is called once per frame
	void Update ()
	{
		// Checked every frame because the ad loads asynchronously; both flags are cleared once it
		// is shown.
		if (showAd && PlayerPrefs.GetInt ("showAds", 0) == 1 && interstitial.IsLoaded ()) {
			interstitial.Show ();
			showAd = false;
			PlayerPrefs.SetInt ("showAds", 0);
			PlayerPrefs.Save();
		}
	}
	
	void OnGUI ()
	{
		GUI.matrix = Utils.resizeScreen ();
		GUI.skin = bg;
		// Every rect below is laid out inside this 960 by 640 background.
		GUI.Box (new Rect (0, 0, Utils.resX, Utils.resY), string.Empty);
		GUI.skin = star;
		GUI.Box (new Rect (10, 5, 32, 32), string.Empty);
		GUI.skin = gameFont;
		GUI.skin.box.fontSize = 26;
		GUI.Box (new Rect (10, 5, 120, 32), string.Empty + PlayerPrefs.GetInt ("stars", 0));
		GUI.contentColor=Color.white;
		GUI.Box (new Rect (90, 5, 200, 32), "mass:");
		GUI.contentColor=Color.green;
		GUI.Box (new Rect (170, 5, 200, 32), "" + PlayerPrefs.GetFloat ("mass", 3) + "t");
		GUI.contentColor=Color.white;
		GUI.Box (new Rect (270, 5, 250, 32), "fuel:");
		GUI.contentColor=Color.green;
		GUI.Box (new Rect (345, 5, 250, 32), "" + PlayerPrefs.GetInt ("fuel", 50) + "u");
		GUI.contentColor=Color.white;
		GUI.Box (new Rect (490, 5, 300, 32), "avg. thrust:");
		GUI.contentColor=Color.green;
		// Shown thrust is the main thruster plus two side thrusters; with the defaults that is
		// 2000 + 2 × 600 = 3200 KN.
		GUI.Box (new Rect (650, 5, 300, 32), "" + (PlayerPrefs.GetInt ("mainThruster", 2000) + 2 * (PlayerPrefs.GetInt ("sideThrusters", 600))) + " KN");
		GUI.contentColor=Color.white;
		// Once a planet is picked, loading stays true and only the LOADING text is drawn from then
		// on.
		if (!loading) {
			if (main) {
				drawCampaigns ();
			} else {
				for (int i=0; i<CAMPAIGNS; i++) {
					if (campaignShown [i]) {
						drawButtons (15 * i);
					}
				}
			}
		} else {
			GUI.skin = text;
			GUI.skin.box.fontSize = 60;
			 GUI.Box (new Rect (200, 250, 600, 300), "LOADING...");
		}
	}
	
	/// <summary>
	/// Draws 3 rows of 5 planets starting at index id, stopping early at the end of planets. For
	/// example, campaign 2 passes 30 and gets planets 30 to 44.
	/// </summary>
	public void drawButtons (int id)
	{
		int count = id;
		GUI.skin = exit;
		if (GUI.Button (new Rect (900, 0, 54, 54), string.Empty)) {
			audio.PlayOneShot (tap);
			main = true;
		}
		
		for (int j = 0; j < 3; j++) {
			for (int i = 0; i < 5; i++) {
				if (count < planets.Length) {
					drawPlanetButton (35 + i * 180, 50 + j * 200, planets [count], count);
					count++;
				}
			}	
		}
	}
	
	public void drawPlanetButton (float posX, float posY, Exoplanet e, int id)
	{
		GUI.skin = e.getSkin ();
		if (id > 0) {

			// A planet other than the first is playable only after the planet before it in planets
			// has earned at least one star; otherwise it shows as a gray box.
			if (PlayerPrefs.GetInt (planets[id-1].getName (), 0) > 0) {
				GUI.skin = e.getSkin ();
				if (GUI.Button (new Rect (posX, posY, 150, 150), string.Empty)) {
					audio.PlayOneShot (tap);
					loading = true;
					Utils.setLevel (e, id);
				}	
			} else {
				GUI.skin = grayPlanet;
				GUI.Box (new Rect (posX, posY, 150, 150), string.Empty);
			} 
		} else {
			if (GUI.Button (new Rect (posX, posY, 150, 150), string.Empty)) {
				audio.PlayOneShot (tap);
				loading = true;
				Utils.setLevel (e, id);
			}	
		}
		GUI.skin = text;
		GUI.skin.box.fontSize = 24;
		GUI.Box (new Rect (posX, posY + 140, 150, 64), e.getName ());
		// Stars are stored per planet name and default to 0 for unplayed planets; any count of 3
		// or more draws three stars.
		int stars = PlayerPrefs.GetInt (e.getName (), 0);
		if (stars > 0) {
			GUI.skin = star;
			if (stars >= 1) {
				GUI.Box (new Rect (posX+28, posY + 104, 32, 32), string.Empty);
			}
			if (stars >= 2) {
				GUI.Box (new Rect (posX + 60, posY + 104, 32, 32), string.Empty);
			}
			if (stars >= 3) {
				GUI.Box (new Rect (posX + 90, posY + 104, 32, 32), string.Empty);
			}
		}
		
	}
	
	public void drawCampaignButton (float posX, float posY,int id)
	{
		int stars=0;
		if (id > 0) {			
				// 14 × id + id − 1 equals 15 × id − 1, the last planet of the previous campaign.
				// For example, campaign 2 checks planet 29. Campaign 0 is always open.
				stars=PlayerPrefs.GetInt (planets [14 * id+id-1 ].getName (),0);
		} 
		if (stars > 0||id==0) {
			GUI.skin =campaign ;
			if (GUI.Button (new Rect (posX, posY, 128, 128), string.Empty)) {
				audio.PlayOneShot (tap);
				// Clears every flag so only the chosen campaign's grid is drawn. The id is saved
				// so gameplay can send the player back to it.
				for(int i=0;i<CAMPAIGNS;i++)
				{
				campaignShown[i] = false;
				}
				campaignShown [id] = true;
				PlayerPrefs.SetInt ("currentCampaign", id);
				PlayerPrefs.Save();
				main = false;
			}
		} else {
				GUI.skin = grayPlanet;
				GUI.Box (new Rect (posX, posY, 120, 120), string.Empty);
			} 
		GUI.skin = text;
		GUI.skin.box.fontSize = 19;
		// Labels are 1-based, so id 0 reads Campaign1.
		GUI.Box (new Rect (posX, posY + 128, 128, 32), "Campaign"+(id+1) );
	}
	
	public void drawCampaigns ()
	{
		int id = 0;
		GUI.skin = exit;
		if (GUI.Button (new Rect (900, 0, 54, 54), string.Empty)) {
			audio.PlayOneShot (tap);
			Application.LoadLevel (0);
		}
		// A page is 3 rows of 7 buttons; with id below 43, all 21 slots fill on each page.
		for (int j = 0; j < 3; j++) {
			for (int i = 0; i < 7; i++) {
				if (id < CAMPAIGNS-1) {
					if(camp_group==0){
					drawCampaignButton (30 + i * 130, 80 + j * 150, id);
					}else{
					drawCampaignButton (30 + i * 130, 80 + j * 150, 21+id);
					}
					id++;
				}
			}	
		}
		// GUI.skin is still the text skin set by the last drawCampaignButton call, so this font
		// size applies to that skin's buttons.
		GUI.skin.button.fontSize = 70;
		if (camp_group == 0) {
			if(GUI.Button(new Rect(650,510,350,160),"NEXT")){
				camp_group=1;
			}
		}else{
			if(GUI.Button(new Rect(500,510,450,160),"PREVIOUS")){
			camp_group=0;
			}
		}
	


	}
	/// <summary>
	/// Bubble sort of planets by ascending gravity, in place. Reordering them changes which planets
	/// fall into each 15-planet campaign and which planet unlocks the next.
	/// </summary>
	private void sortPlanets ()
	{
		for (int i = 1; i < planets.Length; i++) {
			for (int j = 0; j < planets.Length - i; j++) {
				if (planets [j].getGravity () > planets [j + 1].getGravity ()) {
					Exoplanet temp = planets [j];
					planets [j] = planets [j + 1];
					planets [j + 1] = temp;
				}
			}
		}
	}
}
