using UnityEngine;

public class UILabel_test : MonoBehaviour {
    public UILabel Ulb;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void s()
    {

        
    }
}
