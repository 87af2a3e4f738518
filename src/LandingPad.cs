/*
 * Places a landing pad at a random horizontal offset. On some planet types read from PlayerPrefs,
 * it spawns a physics pod that Update pushes left or right, and the pad rides just above the pod.
 * The pushing stops once the ship reports a completed, unexploded landing.
 */
using UnityEngine;

public class LandingPad : MonoBehaviour {
	public Light stationLight;
	public Material onMaterial;
	public Material offMaterial;
	public GameObject landingPod;
	public Color onColor;
	
	private bool gasious;
	private GameObject pod;
	private int mode;
	private float elapsedTime;
	private float startTime;
	private int mainThrust;
	private int sideThrust;
	private float mThrust;
	private float sThrust;
	private GameObject ship;
	private bool complete;

	// Use this for initialization
	void Start () {
		ship = GameObject.Find("Ship");
		
		renderer.material = offMaterial;
		// Offset is pushed 3 units away from zero, so -2 becomes -5 and 4 becomes 7.
		float p = Random.Range(-7.0f, 7.0f);
		if (p < 0)
			p = p - 3;
		if (p > 0)
			p = p + 3;
		transform.Translate(new Vector3(p, 0.0f, 0.0f));
		// Since && binds tighter than ||, the warm check applies only to SuperTerran.
		if (PlayerPrefs.GetString("type").Contains("Jovian") || PlayerPrefs.GetString("type").Contains("Neptunian") || PlayerPrefs.GetString("type").Contains("SuperTerran") && PlayerPrefs.GetString("habitability").Contains("warm")) {
			gasious = true;
			pod = (GameObject)Instantiate(landingPod);
			pod.transform.position = transform.position;
			mode = Random.Range(0, 2);
			startTime = Time.time;
			mainThrust = PlayerPrefs.GetInt("gravity",2000);
			sideThrust = PlayerPrefs.GetInt("wind", 600);
		}
	}

	// Update is called once per frame
	void Update () {
		if (gasious) {
			if (ship != null) {
				if (ship.GetComponent<PlayerKeyboard>().complete && !ship.GetComponent<PlayerKeyboard>().exploded) {
					complete = true;
					pod.rigidbody.isKinematic = true;
				}
			}
			elapsedTime = Time.time - startTime;
			if (elapsedTime > 0.5f) {
				// Integer Random.Range excludes its upper bound, so mode is 0 (left) or 1 (right).
				mode = Random.Range(0, 2);
				startTime = Time.time;
				// Scaled by this single frame's deltaTime and held until the next re-pick.
				mThrust = 0.05f * mainThrust * Time.deltaTime;
				sThrust = 0.05f * sideThrust * Time.deltaTime;
			}
			switch (mode) {
				case 0:
					if (pod.transform.position.x > -8.0f && !complete)
						pod.rigidbody.AddForce(new Vector3(-sThrust, 0.0f, 0.0f));
					break;
				case 1:
					if (pod.transform.position.x < 8.0f && !complete)
						pod.rigidbody.AddForce(new Vector3(sThrust, 0.0f, 0.0f));
					break;
			}
			transform.position = pod.transform.position + new Vector3(0.0f, 0.8f, 0.0f);
		}
	}

	public void Activate() {
		if (Globals.HasSetting(Setting.IsSoundOn)) 
			audio.Play();

		// Repeated activations skip the material and light change.
		if (stationLight.color != onColor) {
			renderer.material = onMaterial; 
			stationLight.color = onColor;
		}
	}


}
