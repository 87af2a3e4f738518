/*
 * A falling meteor that drifts sideways, spawns a shadow that follows it, and creates a random
 * explosion effect on any collision. It destroys itself once the player's ship reports completion.
 */
using System;
using UnityEngine;

public class Meteor : MonoBehaviour {
	public GameObject[] shipExplosions;
	public GameObject shadow;
	public GameObject ship;
	private float force;
	private GameObject inGameShadow;
	public AudioClip meteor_impact;
	
	// Use this for initialization
	void Start () {
		ship = GameObject.Find("Ship");
		// The same force is added every frame, so the meteor keeps accelerating sideways in one
		// direction.
		force = UnityEngine.Random.Range(-.2f, .2f);
		inGameShadow = (GameObject) Instantiate(shadow);
		// The shadow follows this meteor and is destroyed with it in OnDestroy.
		inGameShadow.GetComponent<Shadow>().ship = transform;
	}
	
	// Update is called once per frame
	void Update () {
		rigidbody.AddForce(new Vector3(force, 0, 0));
		if(ship.GetComponent<PlayerKeyboard>().complete)
		{
			Destroy(gameObject);
		}
	}
	
	void OnDestroy () {
		Destroy(inGameShadow);
	}
	
	void OnCollisionEnter(Collision hitInfo) {
		explode();
	}
	
	void explode() {
		int choice = UnityEngine.Random.Range(0, this.shipExplosions.Length);
		// Only the effect is spawned here; the meteor itself is not removed.
		Instantiate(shipExplosions[choice], transform.position, transform.rotation);
	}
}
