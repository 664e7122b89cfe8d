using UnityEngine;

public class tt2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Debug.Log("\"dsfefesra\"");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
