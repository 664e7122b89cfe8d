/*
 * Sets up the stereo display at startup: it keeps the screen awake, caps the frame rate at 60,
 * gives both eye cameras a 90-degree field of view and calls funMobileModel on the current Android
 * activity. MobileModel stores the returned model code, and Start uses it to choose a full-screen
 * resolution.
 */
using UnityEngine;
using System.Collections;

public class InitializationVRUnity : MonoBehaviour {
	
	public Camera CameraRight;			//摄像机对象
	public Camera CameraLeft;			//摄像机对象

	AndroidJavaClass jc;
	AndroidJavaObject jo;
	private string sMobileModel = "0";				//类型



	void Awake(){
        Screen.sleepTimeout = SleepTimeout.NeverSleep;					//永不休眠
        Application.runInBackground = false;							//背景运行

        if (QualitySettings.antiAliasing > 1)
        {
            Debug.LogError("！！！ Main Display should be no anti-aliasing ！！！");
        }

        UnityEngine.Application.targetFrameRate = 60;
		
        float fFieldOfView = 90;

        CameraRight.fieldOfView = fFieldOfView;
        CameraLeft.fieldOfView = fFieldOfView;
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("funMobileModel");
	}

	void MobileModel(string si)
	{
		sMobileModel = si;
	}


	
	// Use this for initialization
	IEnumerator Start () {
		// Only "1" and "3" change resolution; any other value, including the default "0" when
		// MobileModel has not run before Start, keeps the current resolution.
		if(sMobileModel == "1")
		{
			yield return new WaitForSeconds(0.1f);
			Screen.SetResolution(1920, 1080, true);
			yield return new WaitForSeconds(0.1f);

		}
		else if(sMobileModel == "3")
		{
			yield return new WaitForSeconds(0.1f);
			Screen.SetResolution(1280, 720, true);
			yield return new WaitForSeconds(0.1f);
		}

	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI()
	{
	}
}
