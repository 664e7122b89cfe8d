/*
 * Each frame, shows the bar's values at the x positions of p1 and p2 and clamps both markers into
 * [min, max].
 */
using UnityEngine;

public class UIProcessBar_test : MonoBehaviour {
    public UIProgressBar upb;
    public Transform p1;
    public Transform p2;
    public float min;
    public float max;
    public UILabel l1;
    public UILabel l2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // max is recomputed every frame as fill fraction times background width, so value 0.5 with
	    // width 200 gives 100.
	    max = upb.value * upb.backgroundWidget.width;
	    // The labels are set before clamping, so a marker that has passed a limit shows its
	    // unclamped value for that frame.
	    l1.text = upb.LocalToValue(new Vector2(p1.localPosition.x, 0)).ToString();
	    l2.text = upb.LocalToValue(new Vector2(p2.localPosition.x, 0)).ToString();

	    if (p1.localPosition.x < min)
	    {
	        // Clamping also resets z to 0.
	        p1.localPosition = new Vector3(min,p1.localPosition.y,0);
	    }
	    if (p2.localPosition.x < min)
	    {
            p2.localPosition = new Vector3(min, p2.localPosition.y, 0);
	    }
        if (p1.localPosition.x > max)
        {
            p1.localPosition = new Vector3(max, p1.localPosition.y, 0);
        }
        if (p2.localPosition.x > max)
        {
            p2.localPosition = new Vector3(max, p2.localPosition.y, 0);
        }
	}
}
