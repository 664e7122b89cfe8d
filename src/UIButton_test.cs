using UnityEngine;

public class UIButton_test : MonoBehaviour {
    public UIButton UB;

	// Use this for initialization
	void Start () {
        // Overwrites any existing click handler on the button.
        UIEventListener.Get(UB.gameObject).onClick = BtnClick;
        // True makes the hover look apply at once, without a tween.
        UB.SetState(UIButtonColor.State.Hover, true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void BtnClick(GameObject go)
    {
        Debug.Log(UB.duration);
            
    }
}
