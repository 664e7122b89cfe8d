/*
 * Once per physics step, casts a ray from RemoteStartPoint's position along this object's forward
 * axis. If the first collider hit is tagged "jindukuai", it logs the hit's x and moves uikuai to
 * that x with y and z at 0.
 */
using UnityEngine;
using System.IO.Ports;

public class shexian : MonoBehaviour {

    public GameObject RemoteStartPoint;
    public Transform uikuai;

	// Use this for initialization
	void Start () {       

	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void FixedUpdate()
    {
        
        // Any exception in the step is caught and dropped, so that step simply moves nothing.
        try
        {
            Ray ray = new Ray(RemoteStartPoint.transform.position, transform.forward);

            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))//发射射线
            {
                if (hit.collider.gameObject.tag.Equals("jindukuai"))//如果射线检测到碰撞的是进度条上的那个方块
                {
                    Debug.Log(hit.point.x);
                    uikuai.position = new Vector3(hit.point.x, 0, 0); 
                }  
            }
        }
        catch(System.Exception)
        {
        }
    }
}
