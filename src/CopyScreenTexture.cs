using UnityEngine;

public class CopyScreenTexture : MonoBehaviour {
	

	public GameObject textureVideo;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		renderer.material.mainTexture = textureVideo.transform.renderer.material.mainTexture;
	}
}
