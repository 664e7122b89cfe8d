/*
 * Logs the object's local Euler angles at start and sets fuwuti's rotation from a button.
 */
using UnityEngine;

public class shuxue : MonoBehaviour {

    public GameObject fuwuti;

	// Use this for initialization
	void Start () {
        Debug.Log("x:"+transform.localEulerAngles.x);
        Debug.Log("Y:" + transform.localEulerAngles.y);
        Debug.Log("Z:" + transform.localEulerAngles.z);
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnGUI() {
        if (GUILayout.Button("SHENQIDESHI", GUILayout.Width(280), GUILayout.Height(200))) {
            // Rotations compose right to left: Y by -30°, then X by -15°, then Z by -45°, about
            // world axes.
            Quaternion q = Quaternion.AngleAxis(-45f, new Vector3(0f, 0f, 1f)) * Quaternion.AngleAxis(-15f, new Vector3(1f, 0f, 0f)) * Quaternion.AngleAxis(-30f, new Vector3(0f, 1f, 0f));
            fuwuti.transform.rotation = q;
        }
    }
}
