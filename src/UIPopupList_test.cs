using UnityEngine;
using System.Collections.Generic;

public class UIPopupList_test : MonoBehaviour {
    public UIPopupList pop;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void onChange()
    {
        // Removes the just-selected value from the list, and does nothing if it is absent.
        pop.items.Remove(pop.value);
    }
}
