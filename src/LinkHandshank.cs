/*
 * Each frame checks whether a joystick with a non-empty name is connected. It then sets
 * OpenAndroidActive's wish_LinkHandshank flag and shows or hides the HandShankControl borders on
 * the same GameObject.
 */
using UnityEngine;

public class LinkHandshank : MonoBehaviour {

	public string wish_str;
	public OpenAndroidActive wish_LinkHandshank;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		DetectionHandShank();

	}
	void DetectionHandShank()
	{
		try
		{
			if (Input.GetJoystickNames().Length > 0 && Input.GetJoystickNames()[0] != string.Empty)
			{
				wish_LinkHandshank.wish_LinkHandshank =  false;
				GetComponent<HandShankControl>().Init();
			}
			else
			{
				wish_LinkHandshank.wish_LinkHandshank =  true;
				GetComponent<HandShankControl>().Hide();
			}
		}
		catch(System.Exception)
		{
			wish_LinkHandshank.wish_LinkHandshank = true;
			GetComponent<HandShankControl>().Hide();
			throw;
		}



	}
}
