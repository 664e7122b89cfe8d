/*
 * Fades wish_Material's colour toward black at a target alpha. GradientEffect sets the colour to
 * black at the start alpha and stores the end alpha, speed and delay. It then turns the fade on,
 * and each FixedUpdate advances it. A non-empty scene or package name is stored and flagged
 * alongside.
 */
using UnityEngine;

public class ChangeSceneOrFunction : MonoBehaviour {

	public Material wish_Material;
	//进入下一场景变量
	private string wish_SceneName;
	//播放直播变量
	private string wish_PackageName;
	//渐变时间
	private float wish_GradientTime;
	//目标透明度
	private float wish_EndAlpha;
	//渐变速度
	private float wish_GradientSpeed;
	//渐变延迟
	private float wish_GradientDelay;
	//开始渐变
	private bool wish_IsGradient;
	//进入下一场景或者播放直播
	private bool wish_IsGoToNextScene;

	private bool wish_IsGoToNextpackage;
	private float wish_Time;

	// Use this for initialization
	void Start () {



		Init();
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		// In FixedUpdate, Time.deltaTime is the fixed step, so the delay counts in seconds. Each
		// step then lerps a constant fraction of the remaining gap: at Speed 0.1 the alpha moves
		// 10% closer per step and approaches the target without landing exactly on it.
		if(wish_IsGradient)
		{
			//开始渐变时间累加
			wish_GradientTime = wish_GradientTime + Time.deltaTime;
			//如果累加时间超过延迟值开始渐变
			if(wish_GradientTime > wish_GradientDelay)
			{
				//渐变过程
				wish_Material.SetColor("_Color",
				                      Color.Lerp(wish_Material.color,
				           new Color(0,0,0,wish_EndAlpha),wish_GradientSpeed));
			
			}

		
		
		}
	
	}

	void Init()
	{
		wish_GradientTime = 0;
	}
	/// <summary>
	/// 渐变效果
	/// </summary>
	/// <param name="StartA"></param>设置初始透明度
	/// <param name="EndA"></param>设置目标透明度
	/// <param name="Speed"></param>设置渐变速度
	/// <param name="Delay"></param>设置渐变延迟
	/// <param name="Scene"></param>设置目标场景名
	public void GradientEffect(float StartA,float EndA,
	                           float Speed,float Delay,
	                           string Scene,string package,float Times)
	{


		wish_GradientTime = 0;
		wish_Material.SetColor("_Color",
		                      Color.Lerp(wish_Material.color,new Color(0,0,0,StartA),100));
		wish_EndAlpha = EndA;
		wish_GradientSpeed = Speed;
		wish_GradientDelay = Delay;
		wish_Time = Times;
		wish_IsGradient = true;

		Debug.Log(wish_IsGradient);
		// An empty name clears nothing, so a scene name and flag from an earlier call stay in
		// place.
		if(!Scene.Equals(string.Empty))
		{
			wish_IsGoToNextScene = true;
			wish_SceneName = Scene;
		}

		if(!package.Equals(string.Empty)){

			wish_PackageName = package;
			wish_IsGoToNextpackage = true;
			
		}
	}
}
