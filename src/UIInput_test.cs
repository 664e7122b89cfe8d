using UnityEngine;

public class UIInput_test : MonoBehaviour
{

    public GameObject Cube;
    public UIInput UI;

    private EventDelegate eventExample;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown(KeyCode.LeftShift))
	    {
            // Left Shift forces the label to redraw from the input's current text.
            UI.UpdateLabel();
	    }
	}

    void change()
    {
        Debug.Log("changing");
    }

    void submit()
    {
        Debug.Log("submit");
    }
}
