/*
 * Each GUI pass draws one empty box in the assigned skin, under the matrix from
 * Utils.resizeScreen.
 */
using UnityEngine;

public class LanderCAD : MonoBehaviour {
    public GUISkin landerCAD;

	void Start () {
	
	}

	void Update () {
	
	}
    void OnGUI()
    {
        GUI.matrix = Utils.resizeScreen();
        GUI.skin = landerCAD;

        GUI.Box(new Rect(540, 10, 400, 500), string.Empty);
    }
}
