/*
 * Sizes the attached GUI texture to 960x640, centered by half-size negative offsets.
 */
using UnityEngine;

public class Background : MonoBehaviour {

	// Use this for initialization
	void Start () {
		guiTexture.pixelInset=new Rect(-960f/2,-640f/2,960,640);
	}
	
	// Update is called once per frame
	void Update () {}
}
