/*
 * Drives a UIScrollView for testing: pressing A nudges it 10 units along x, and buttons named B1
 * to B6 reset it, move it or attach logging callbacks.
 */
using UnityEngine;

public class Scroll_View_test : MonoBehaviour {
	public UIScrollView Usv;
    public GameObject[] Btns;

	// Use this for initialization
	void Start () {
	    foreach (GameObject btn in Btns)
	    {
	        // Assigning onClick replaces any handler already on that listener, and all buttons
	        // share BtnClick, which tells them apart by name.
	        UIEventListener.Get(btn).onClick = BtnClick;
	    }
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown(KeyCode.A))
	    {
            Usv.MoveRelative(new Vector3(10,0,0));
	    }
	}

    void BtnClick(GameObject go)
    {
        // Unknown names hit default and do nothing, while B4 to B6 replace the existing callback
        // rather than adding to it.
        switch (go.name)
        {
            case "B1": 
                Usv.ResetPosition();
                break; 
            case "B2":
                Usv.MoveRelative(new Vector3(10, 0, 0)); break; 
            case "B3": 
                Usv.MoveRelative(new Vector3(-10, 0, 0)); break; 
            case "B4": Usv.onDragFinished = LogDragFinished; break; 
            case "B5": Usv.onStoppedMoving =LogStoppedMoving; break;
            case "B6": Usv.onMomentumMove =LogMoving; break;
            default: break;
        }
    }

    void LogDragFinished()
    {
        MonoBehaviour.print("DragFinished");
    }

    void LogStoppedMoving()
    {
        MonoBehaviour.print("StoppedMoving");
    }

    void LogMoving()
    {
        MonoBehaviour.print("Moving");
    }
}
