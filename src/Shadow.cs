/*
 * Draws a ground shadow that grows as the ship descends, and removes itself on Jovian, Neptunian
 * and warm SuperTerran planets, read from prefs Utils.setLevel writes.
 */
using UnityEngine;

public class Shadow : MonoBehaviour {
    public Material material;
    public Color onColor;
    public Transform ship;
    private float startHeight;

    private void Awake() {
        // Starts flat, so nothing shows before descent.
        transform.localScale = new Vector3(0, 1, 0);
    }
    void Start()
    {
        renderer.material = material;
        startHeight = ship.position.y;
        if(PlayerPrefs.GetString("type").Contains("Jovian") || PlayerPrefs.GetString("type").Contains("Neptunian") || (PlayerPrefs.GetString("type").Contains("SuperTerran") && PlayerPrefs.GetString("habitability").Contains("warm")) ) {
            Destroy(gameObject);
        }
       
    }

    // Update is called once per frame
    void Update()
    {
        if (ship != null)
        {
            transform.position = new Vector3(ship.position.x, -3.8f, ship.position.z);
            // Drop since Start over 30, e.g. 15 units down gives scale 0.5; above the start height
            // the last scale stays.
            float difference = (startHeight - ship.position.y) / 30;
            if(difference > 0) {
                transform.localScale = new Vector3(difference, 1, difference);
            }
        }
    }
}
