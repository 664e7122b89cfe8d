/*
 * Plays a logo video on two players from a per-second counter: both load it at 3 s with the left
 * one muted, and both play at 6 s.
 */
using UnityEngine;

public class Star : MonoBehaviour {

    public MediaPlayerCtrl scrMedia_left;
    public MediaPlayerCtrl scrMedia_right;
    private int gametime;
    
    // Use this for initialization
	void Start () {
        // First call after 1 s, then every second until the count reaches 1000.
        InvokeRepeating("CountGameTime", 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void CountGameTime() {
        gametime++;
        if (gametime == 1000) {
            CancelInvoke();
        }
        if (gametime == 3) {
            scrMedia_left.Load("Welreno_logo_video.mp4");
            scrMedia_right.Load("Welreno_logo_video.mp4");
            scrMedia_left.SetVolume(0.0f);
        }
        if (gametime == 6) {
            scrMedia_left.Play();
            scrMedia_right.Play();
        }
    }
}
