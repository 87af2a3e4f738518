/*
 * Bobs the object up and down and rocks it about Z with sine waves over time.
 */
using UnityEngine;

public class Boat : MonoBehaviour {
	private float orgY; 
	private float waveSpeed = 1f; 
	private float moveDis = .2f;
	
	// Use this for initialization
	void Start () {
		orgY = transform.position.y; 
	}
	
	void Update () {
		// Height swings 0.2 either side of the start height, one cycle about every 6.3 seconds.
		transform.position = new Vector3 (transform.position.x, orgY + moveDis * Mathf.Sin (Time.time * waveSpeed), transform.position.z); 
		// The roll swings 3 degrees either way, offset 1.5 radians from the bob.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 3.0f * Mathf.Sin(Time.time * waveSpeed + 1.5f)); //move Z axis 
	}
}
