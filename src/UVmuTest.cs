/*
 * Test buttons that restart the advert player and switch between the left and right surfaces and
 * the single ping surface.
 */
using UnityEngine;

public class UVmuTest : MonoBehaviour {
    public GameObject goZuoping;
    public GameObject goYouping;
    public GameObject goPing;
    private AdvertisingPlayCtrl ping;

	// Use this for initialization
	void Start () {
        ping = (AdvertisingPlayCtrl)goPing.GetComponent("AdvertisingPlayCtrl");
	}
	
	// Update is called once per frame
	void Update () {
	}
    /// <summary>
    /// Both buttons stop and then play ping. "1" shows left and right with ping's renderer off, and
    /// "2" hides them and draws ping.
    /// </summary>
    void OnGUI() {
        if (GUILayout.Button("1", GUILayout.Width(280), GUILayout.Height(100))) {
            ping.Stop();
            ping.Play();
            goZuoping.SetActive(true);
            goYouping.SetActive(true);
            goPing.SetActive(true);
            goPing.renderer.enabled = false;
        }
        if (GUILayout.Button("2", GUILayout.Width(280), GUILayout.Height(100))) {
            ping.Stop();
            ping.Play();
            goZuoping.SetActive(false);
            goYouping.SetActive(false);
            goPing.SetActive(true);
    		goPing.renderer.enabled = true;
        }
    }
}
