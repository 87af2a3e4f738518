/*
 * Drops meteors near the player's ship at timed intervals until the ship reports completion.
 */
using System;
using UnityEngine;

public class Meteors : MonoBehaviour {
	public GameObject meteor;
	public GameObject ship;
	
	void Start () {
		// The first call comes after 2 seconds, then one every 3 seconds.
		InvokeRepeating("createMeteor", 2, 3);
	}
	
	void Update () {
		
	}
	
	void createMeteor () {
		if(Globals.PlayerShip != null && !ship.GetComponent<PlayerKeyboard>().complete)
		{
			GameObject temp_meteor = (GameObject) Instantiate(meteor);
			// For a ship at x 10, posX falls between 3 and 17.
			float posX = UnityEngine.Random.Range(Globals.PlayerShip.transform.position.x - 7, Globals.PlayerShip.transform.position.x + 7);
			temp_meteor.transform.Translate(new Vector3(posX, 0, 0));
			temp_meteor.rigidbody.AddTorque(new Vector3(100, 0, 0));
		}
	}
}
