/*
 * Sizes the attached GUI texture to 960x640, centered by half-size negative offsets.
 */
using UnityEngine;

public class Background : MonoBehaviour {

	// Use this for initialization
	void Start () {
		guiTexture.pixelInset=new Rect(-Utils.resX/2,-Utils.resY/2,Utils.resX,Utils.resY);
	}
	
	// Update is called once per frame
	void Update () {}
}
