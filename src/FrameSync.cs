/*
 * Keeps two video players in step: Update samples both seek positions every frame, and a repeating
 * timer seeks both players to the first player's position when they drift apart.
 */
using UnityEngine;


public class FrameSync : MonoBehaviour {

	public float XunHuanTime = 10f;
	public float ZuiXiaoModTime = 50f;
	public float JianGeTime = 2f;
	public MediaPlayerCtrl huaMian1;
	public MediaPlayerCtrl huaMian2;
	int huaMian1Position;
	int huaMian2Position;
	int i; int j;
	// Use this for initialization
	void Start () {
		
		// The repeat period is read once here, so later changes to XunHuanTime do not alter it.
		InvokeRepeating("VideoSync", 1f, XunHuanTime);
	}

	void VideoSync()
	{
		i = i + 1;
		j = Mathf.Abs(huaMian1Position - huaMian2Position);
		// Example with defaults: i goes 1, 2, 3 across ticks, so at least three ticks (about 30 s)
		// pass between resyncs.
		if(j > ZuiXiaoModTime && i > JianGeTime)
		{
			i = 0;
			huaMian2.SeekTo(huaMian1Position);
			huaMian1.SeekTo(huaMian1Position);
		}

	}

	void OnGUI()
	{
					
		if (GUILayout.Button(huaMian1Position.ToString() + " - " + huaMian2Position.ToString()
		                     + " = " + (huaMian1Position - huaMian2Position).ToString() + " " + i.ToString(),GUILayout.Width(480),GUILayout.Height(280))) {
			huaMian1.SeekTo(huaMian1Position+5000);
		}

		
	}

	// Update is called once per frame
	void Update () {
		huaMian1Position = huaMian1.GetSeekPosition();
		huaMian2Position = huaMian2.GetSeekPosition();
	}
}
