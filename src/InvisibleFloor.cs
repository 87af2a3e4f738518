/*
 * Lowers this object five units once at start when the saved "type" preference contains "Jovian".
 */
using System;
using UnityEngine;

public class InvisibleFloor : MonoBehaviour {
	
	void Start () {
		if (PlayerPrefs.GetString("type").Contains("Jovian"))
		{
			transform.Translate(new Vector3(0,-5,0));
		}
	}
	
	void Update () {
	
	}
}
