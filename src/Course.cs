/*
 * Runs a step-by-step tutorial only when wish_Date is 0. When it runs, CourseTime fires every
 * second and advances a step counter only while wish_TimeGo is true. Each step shows one panel and
 * waits for a flag that Update copies from wish_OpenAndroidActive. Step 2 turns on the box arrow
 * that FixedUpdate bobs, and step 4 does the same for the person arrow. Step 4 also sets
 * wish_StartYYCourse, and once wish_YYCourse arrives it hides its objects and saves wish_Date as
 * 1.
 */
using UnityEngine;

public class Course : MonoBehaviour {
	
	public GameObject wish_One;
	
	public GameObject wish_Two;

	public GameObject jiantouBOX;

	public GameObject wish_Three;

	public GameObject jiantouRen;
	
	public GameObject wish_Four;

	public GameObject wish_CtrlCourse;
	
	//是否第一次播放教程
	public int wish_Date;
	
	public OpenAndroidActive wish_OpenAndroidActive;
	
	private bool wish_CoursePlayerYP;
	
	private bool wish_CourseCtrl;
	
	private bool wish_CourseCtrlClose;
	
	private bool wish_YYCourse;
	
	private float wish_Time;
	
	private bool wish_TimeGo;

	private float JianTouXunHuanTime=0.6f;

	private float JianTouSuDu=0.1f;

	private bool bV3BOX;

	private bool bV3Ren;

	private float iBox1;
	private float iRen1;

	private float iBox2;
	private float iRen2;
	// Use this for initialization
	void Start () {
		
		wish_Date = PlayerPrefs.GetInt("wish_Date");
		// This replaces the value just read, so the tutorial setup below and the flag copying in
		// Update are not entered.
		wish_Date=1;
		if(wish_Date ==0){
			
			wish_TimeGo = true;
			
			wish_One.SetActive(true);

			// While wish_TimeGo is false the counter holds, and the current step's block reruns
			// each second to recheck its flag.
			InvokeRepeating("CourseTime",1,1);

			wish_CtrlCourse.SetActive(true);


			
		}
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		

		if(wish_Date ==0){
		

			// CourseTime reads these copies, so a step advances up to a second after its flag
			// turns true.
			wish_CoursePlayerYP = wish_OpenAndroidActive.wish_CoursePlayerYP;
			
			wish_CourseCtrl = wish_OpenAndroidActive.wish_CourseCtrl;
			
			wish_CourseCtrlClose = wish_OpenAndroidActive.wish_CourseCtrlClose;
			
			wish_YYCourse = wish_OpenAndroidActive.wish_YYCourse;



		}
		
		
	}

	void FixedUpdate(){		

		Vector3 v3JianTouBOXStart = new Vector3(-0.9283575f,3.314483f,-5.523913f);
		Vector3 v3JianTouBOXctrl = new Vector3(-0.9264145f,3.306809f,-5.532689f);
		
		Vector3 v3JianTouRenStart = new Vector3(0.4526888f,4.357344f,-6.001638f);
		Vector3 v3JianTouRenCtrl = new Vector3(0.4604953f,4.33528f,-5.998168f);
		
		if(bV3BOX==true){

			Debug.Log("jinlaile");

			// The counter grows 0.02 per physics step. Once it passes 0.6, after about 30 steps,
			// the reverse lerp also runs each step and overwrites the position. When iBox2 also
			// passes 0.6, both counters reset.
			iBox1+=0.02f;

			// t is JianTouSuDu × deltaTime, e.g. 0.1 × 0.02 = 0.002 at a 0.02 s step, so the arrow
			// is placed 0.2% of the way from start to control point.
			jiantouBOX.transform.position=Vector3.Lerp(v3JianTouBOXStart,v3JianTouBOXctrl,JianTouSuDu*Time.deltaTime);

			if(JianTouXunHuanTime<iBox1){

				Debug.Log("Lerp1");

				jiantouBOX.transform.position=Vector3.Lerp(v3JianTouBOXctrl,v3JianTouBOXStart,JianTouSuDu*Time.deltaTime);

				iBox2+=0.02f;

				if(JianTouXunHuanTime<iBox2){

					Debug.Log("Lerp2");
					
					iBox1=0;

					iBox2=0;

				}

			}
			
		}

		if(bV3Ren==true){

			Debug.Log("jinlaile");

			iRen1+=0.02f;

			jiantouRen.transform.position=Vector3.Lerp(v3JianTouRenStart,v3JianTouRenCtrl,JianTouSuDu*Time.deltaTime);

			if(JianTouXunHuanTime<iRen1){

				Debug.Log("Lerp1");

				jiantouRen.transform.position=Vector3.Lerp(v3JianTouRenCtrl,v3JianTouRenStart,JianTouSuDu*Time.deltaTime);

				iRen2+=0.02f;

				if(JianTouXunHuanTime<iRen2){

					Debug.Log("Lerp2");

					iRen1=0;

					iRen2=0;

				}


			}
			
		}


	}
	
	void OnGUI(){
		
		
		
	}
	
	
	private void CourseTime(){
		
		
		
		// For example, the first call raises the counter to 1. Step 1 then stops it, and if
		// wish_CoursePlayerYP is set it restarts it, so the next call reaches step 2.
		if(wish_TimeGo){wish_Time++;Debug.Log(wish_Time);}
		
		
		//显示引导话筒位置
		if(wish_Time ==1){
			
			wish_One.SetActive(true);
			
			
			wish_TimeGo = false;
			
			
			if(wish_CoursePlayerYP){
				
				wish_TimeGo=true;
				
				
				
				
			}
			
			
			
			
		}
		
		
		
		//进入点击话筒点击上方控制面板
		if(wish_Time==2)
		{	

			
			wish_One.SetActive(false);
			
			wish_Two.SetActive(true);

			jiantouBOX.SetActive(true);

			bV3BOX = true;

			
			
			wish_TimeGo=false;
			
			
			
			if(wish_CourseCtrl){
				
				
				
				
				wish_TimeGo=true;
				
				
				
				
				
			}
			
			
		}
		
		if(wish_Time==3)
		
		{	
			

			wish_Two.SetActive(false);
			
			wish_Three.SetActive(true);

			jiantouBOX.SetActive(false);

			bV3BOX = false;

			
			wish_TimeGo=false;
			
			if(wish_CourseCtrlClose){
				
				wish_CtrlCourse.SetActive(false);
				
				wish_TimeGo=true;
				
				
				
				
			}
			
		}
		
		
		if(wish_Time==4){

			bV3Ren=true;

			jiantouRen.SetActive(true);

			wish_Three.SetActive(false);

			wish_OpenAndroidActive.wish_StartYYCourse=true;
			
			wish_Four.SetActive(true);
			
			wish_TimeGo=false;

			// wish_TimeGo stays false after step 4, so the counter stops at 4 and this block
			// reruns every second.
			if(wish_YYCourse){
				jiantouRen.SetActive(false);

				wish_Four.SetActive(false);
				bV3Ren =false;
				PlayerPrefs.SetInt("wish_Date",1);
				
			}
		}
		
		
		
	}
	
	
	
}
