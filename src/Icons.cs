/*
 * Cycles the renderer's main texture through frames roughly every 0.11 s of game time, looping
 * back to the first frame; initIcon restarts the loop from frame 0.
 */
using UnityEngine;

public class Icons : MonoBehaviour
{
    public Texture[] frames;
    private float framesPerSecond = 20f;
	float nextFire = 0.0F;
	float fireRate = 0.11f;
	int index = 0;
	private bool wish_qing;
	
    /**
     * We're going to update the texture.
     */
    void Start ()
	{
		index = 0;
		nextFire = 0.0f;
	}
	
    void FixedUpdate ()
	{
        if (Time.time > nextFire)
		{
			nextFire = Time.time + fireRate;
            renderer.material.mainTexture = frames [index];
            index = (index + 1) % frames.Length;
        }
    }
	
	public void initIcon()
	{
		index = 0;
		nextFire = 0.0f;
	}

}
