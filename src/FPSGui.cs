/*
 * Counts frames between real-time checkpoints and draws the resulting frames-per-second figure as
 * a large on-screen label.
 */
using UnityEngine;

public class FPSGui : MonoBehaviour 
{
	private double lastInterval; 
	private int frames = 0; 
	private float currFPS;
	public float updateInterval= 0.5F;

	void Start()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	} 

	void  Update()
	{
		++frames;
		float timeNow = Time.realtimeSinceStartup;

		if (timeNow > lastInterval + updateInterval)
		{
			// Example: 31 frames over 0.52 s of real time gives about 59.62; realtimeSinceStartup
			// is not affected by time scale.
			currFPS = (float) (frames / (timeNow - lastInterval));
			frames = 0;
			lastInterval = timeNow;
		}
	}  

	void OnGUI() 
	{
		GUI.skin.label.fontSize = 50;
		GUILayout.Label("FPS:" + currFPS.ToString("f2"), GUILayout.Width(280), GUILayout.Height(200));
	}
}
