using UnityEngine;

public class UIToggle_test : MonoBehaviour {
    public UIToggle Ut_G1_0;
    public UIToggle Ut_G1_1;
    public UIToggle Ut_G1_2;

    public UIToggle uuu;


	// Use this for initialization
	void Start () {
        // Value changes on this toggle skip the transition animation.
        Ut_G1_0.instantTween = true;

        Debug.Log(Ut_G1_0.value);
        Debug.Log(Ut_G1_1.value);
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown(KeyCode.A))
	    {
            // Key A flips the first toggle on each press.
            Ut_G1_0.value = !Ut_G1_0.value;
	    }
	}
}
