using UnityEngine;

public class quitScript : MonoBehaviour {
    AndroidJavaClass jc;
    AndroidJavaObject jo;
	// Use this for initialization
	void Start () {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	// Update is called once per frame
	void Update () {
        // The back key hands control to the host activity. The activity is looked up once in
        // Start.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            jo.Call("StartActivity1", "showBack");
        }
	}
}
