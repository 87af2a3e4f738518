/*
 * Moves and turns the camera from the keyboard. WASD moves it at speed units per second, and the
 * arrow keys turn it at rotateSpeed degrees per second.
 */
using UnityEngine;

public class TempCameraMove : MonoBehaviour {
	public float speed = 200;
	public float rotateSpeed = 40;
	
	void Start () {
	
	}

	void Update () {
		if(Input.GetKey("w"))
		{
			// World space means W always moves along world forward, whatever way the camera faces.
			transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.World);
		}
		if(Input.GetKey("s"))
		{
			transform.Translate(Vector3.back * speed * Time.deltaTime, Space.World);
		}
		if(Input.GetKey("a"))
		{
			transform.Translate(Vector3.left * speed * Time.deltaTime, Space.World);
		}
		if(Input.GetKey("d"))
		{
			transform.Translate(Vector3.right * speed * Time.deltaTime, Space.World);
		}
		if(Input.GetKey(KeyCode.UpArrow))
		{
			// Pitch uses the world X axis.
			transform.Rotate(Vector3.left * rotateSpeed * Time.deltaTime, Space.World);
		}
		if(Input.GetKey(KeyCode.DownArrow))
		{
			transform.Rotate(Vector3.right * rotateSpeed * Time.deltaTime, Space.World);
		}
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			// Yaw has no space argument, so it turns about the camera's own up axis.
			transform.Rotate(Vector3.down * rotateSpeed * Time.deltaTime);
		}
		if(Input.GetKey(KeyCode.RightArrow))
		{
			transform.Rotate(Vector3.up * rotateSpeed * Time.deltaTime);
		}
	}
}
