/*
 * Lets the user drag this object with the mouse along the world x axis, limited to the range -0.5
 * to 0.5, with y and z held at 0. When the button goes down, OnMouseDown runs as a coroutine and
 * keeps the grab offset. It then follows the mouse once per physics step until the left button is
 * released. Start places the object at the left end.
 */
using UnityEngine;
using System.Collections;
using System.IO.Ports;


public class jindutiao : MonoBehaviour {
 
    private Vector3 _vec3TargetScreenSpace;//物体在屏幕空间中的位置
    private Vector3 _vec3TargetWorldSpace;//物体在3D世界中的位置
    private Transform _trans;//物体的Transform
    private Vector3 _vec3MouseScreenSpace;//鼠标的屏幕空间位置
    private Vector3 _vec3Offset;//偏移量
 
    private void Awake()
    {
        _trans = transform;
    }
 
    //当用户在物体上按下鼠标时调用OnMouseDown
    IEnumerator OnMouseDown()
    {
        _vec3TargetScreenSpace = Camera.main.WorldToScreenPoint( _trans.position );//物体的3D空间位置转屏幕空间
 
        _vec3MouseScreenSpace = new Vector3( Input.mousePosition.x , Input.mousePosition.y , _vec3TargetScreenSpace.z );//x，y为鼠标的位置，z是物体自身的位置
 
 
        // The offset keeps the grabbed point under the cursor: object at x 0.2 and mouse at 0.1
        // gives an offset of 0.1, so the mouse at 0.3 later yields a target of 0.4.
        _vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint( _vec3MouseScreenSpace );//确保物体不会跳变到鼠标的位置
 
        //鼠标还被按着
        while( Input.GetMouseButton(0)) 
        {
            // The z value is the object's screen depth, so ScreenToWorldPoint maps back onto the
            // object's own depth plane.
            _vec3MouseScreenSpace = new Vector3( Input.mousePosition.x , Input.mousePosition.y , _vec3TargetScreenSpace.z );//需要在屏幕空间中重新定位z坐标
 
            _vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint( _vec3MouseScreenSpace ) + _vec3Offset;
            
            //位置限制
            if (0.5 >= transform.position.x)
            {
                if (-0.5 <= transform.position.x)
                {
                    // The move is applied only when both the current x and the target x lie within
                    // -0.5 to 0.5. A target outside the range leaves the object where it is.
                    if (_vec3TargetWorldSpace.x >= -0.5 && _vec3TargetWorldSpace.x <= 0.5)
                    _trans.position = new Vector3(_vec3TargetWorldSpace.x, 0, 0);
            }
            }
            // Resuming after each fixed update ties the drag to the physics rate. The button check
            // then runs once per step.
            yield return new WaitForFixedUpdate();
        }
    }
    // Use this for initialization
	void Start () {
        this.transform.position = new Vector3(-0.5f, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
 
	}
}
