/*
 * Empty component whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class Help : MonoBehaviour {
	
	void Start () {
	
	}

	void Update () {
	
	}
}
