/*
 * Chooses one backdrop at scene start from two saved PlayerPrefs strings, planet type and
 * habitability, matched by substring. For gas-giant types it spawns the cloud particle prefab and
 * tints its start color by temperature. Other types get the water, mars or mountains prefab, and
 * the last two are moved to fixed positions. Only one branch runs, and nothing changes after
 * Start.
 */
using UnityEngine;

public class Environment : MonoBehaviour {
	public GameObject mars;
	public GameObject mountains;
	public GameObject clouds;
	public GameObject water;
	GameObject inGameClouds;

	// Use this for initialization
	void Start () {
	
		// Type checks run in order and the first match wins, so a type string that holds several
		// names takes the earliest branch.
		if (PlayerPrefs.GetString ("type").Contains ("Jovian")) {
			inGameClouds = (GameObject)Instantiate(clouds);
			ParticleSystem cloudsObject = inGameClouds.GetComponent<ParticleSystem>();
			// The three temperature checks are separate ifs, so a later match overwrites an
			// earlier color. If none matches, the prefab's own start color stays.
			if(PlayerPrefs.GetString("habitability").Contains("cold")){
				cloudsObject.startColor=new Color(255f/255,251f/255,201f/255);
			}
			if(PlayerPrefs.GetString("habitability").Contains("warm")){
				cloudsObject.startColor=new Color(156f/255,1,143f/255);
			}
			if(PlayerPrefs.GetString("habitability").Contains("hot")){
				cloudsObject.startColor=new Color(255f/255,251f/255,143f/255);
			}
		}
		else if (PlayerPrefs.GetString ("type").Contains ("Neptunian")) {
			inGameClouds = (GameObject)Instantiate(clouds);
			ParticleSystem cloudsObject = inGameClouds.GetComponent<ParticleSystem>();
			if(PlayerPrefs.GetString("habitability").Contains("cold")){
				cloudsObject.startColor=new Color(201f/255,215f/255,1);
			}
			if(PlayerPrefs.GetString("habitability").Contains("warm")){
				cloudsObject.startColor=new Color(207f/255,1,201f/255);
			}
			if(PlayerPrefs.GetString("habitability").Contains("hot")){
				cloudsObject.startColor=new Color(1,215f/255,172f/255);
			}
		} 
		else if (PlayerPrefs.GetString ("type").Contains ("SuperTerran")) {
			if(PlayerPrefs.GetString("habitability").Contains("warm")){
				Instantiate(water);
			}
			else if(PlayerPrefs.GetString("habitability").Contains("hot")){
				GameObject inGameMars=(GameObject)Instantiate(mars);
				inGameMars.transform.position=new Vector3(-10f,8.14f,88.98f);
			}
			else{
				GameObject inGameMountains=(GameObject)Instantiate(mountains);
				inGameMountains.transform.position=new Vector3(19.42f,-8.02f,40.33f);
			}
		}
		else if (PlayerPrefs.GetString ("habitability").Contains ("warm") || PlayerPrefs.GetString("habitability").Contains("hot")) {
			GameObject inGameMars=(GameObject)Instantiate(mars);
			inGameMars.transform.position=new Vector3(-10f,8.14f,88.98f);
		}
		
		else {
			// A missing key reads as an empty string, which matches none of the checks above, so
			// an unsaved planet gets mountains.
			GameObject inGameMountains=(GameObject)Instantiate(mountains);
			inGameMountains.transform.position=new Vector3(19.42f,-8.02f,40.33f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
