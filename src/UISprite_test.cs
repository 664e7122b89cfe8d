/*
 * Logs how many sprites the assigned sprite's atlas holds, once at start.
 */
using UnityEngine;
using System;

public class UISprite_test : MonoBehaviour {
    public UISprite us;
    public UIAtlas at;
    public float a, b;
    public bool c;
	// Use this for initialization
    void Start()
    {
        Debug.Log(us.atlas.spriteList.Count);
		
	}
	
	// Update is called once per frame
	void Update () {
	}


    ss z()
    {
        return new ss(1, 2);
    }

    /// <summary>
    /// A plain value pair, and z returns one with a=1, b=2.
    /// </summary>
    struct ss
    {
        public int a;
        public int b;

        public ss(int A, int B)
        {
            this.a = A;
            this.b= B;
        }
    }



}
