/*
 * Plays the character's talking animation and voice clips around a recognition cycle on wish_YY.
 * shuohuaAnimation plays a random clip and arms a timer that Update checks, which leads to
 * shuohuaAnimationShuohua. That method calls kysh and schedules speak seven seconds later. speak
 * either hands control back to wish_YY or, through wufashibie, plays a retry clip and re-enables
 * wish_YY two seconds later.
 */
using System;
using UnityEngine;

public class AnimationMM : MonoBehaviour {

	
	public Animation wish_Animation;//声音动画

	private bool wish_shuohuaOK;	//判断是否识别完成
	
	public AudioClip[] wish_AudioClip;//声音集合

	private int wish_Range;//声音随机值

	private float wish_yuyinTime;//音频播放时长

	private int wish_CXRange;//判断是否识别完成后，MM提示重新说话的声音

	private float wish_CXyuyinTime;//重新说话的时长

	private float Timer;//音频播放时长计时器

	public OpenAndroidActive wish_YY;

	public AudioSource wish_AudioSource;

	// Use this for initialization
	void Start () {

		//设置动画模式
		AnimationMode();

		//动画默认状态
		wish_Animation.CrossFade("zhayan");

	}
	
	// Update is called once per frame
	void Update () {



		if(wish_shuohuaOK){

			Timer+=Time.deltaTime;

			if(Timer>=wish_yuyinTime){
				
				Timer =0;

				wish_shuohuaOK = false;

				shuohuaAnimationShuohua();

			}

		}




	}

	//设置动画状态
	private void AnimationMode(){

		//设置眨眼动画
		wish_Animation["zhayan"].wrapMode = WrapMode.Loop;
		// shuohua sits on the higher layer 3, so it takes weight priority over this looping blink
		// while both play.
		wish_Animation["zhayan"].layer = 1;

		//设置说话动画
		wish_Animation["shuohua"].layer = 3;
		
	
	}

	public void shuohuaAnimation(){

		wish_YY.chongxinshuohua(false);

		// Integer Random.Range excludes its upper bound, so the index is 2 to 5 and wish_AudioClip
		// needs at least six entries.
		wish_Range = UnityEngine.Random.Range(2,6);

		wish_Animation.CrossFade("shuohua");
		wish_AudioSource.clip = wish_AudioClip[wish_Range];
		wish_AudioSource.Play();
		// The wait is fixed at two seconds whatever the chosen clip's length.
		wish_yuyinTime = 2;

		Debug.Log(wish_yuyinTime);

		wish_shuohuaOK  = true;

	}

	public void shuohuaAnimationShuohua(){

		wish_shuohuaOK = false;

		try {
		
			wish_YY.kysh();


		} catch (Exception) {
		

		}

		Invoke("speak",7);
		

	}

	public void speak(){

		
		if(wish_YY.shibieshuohua()){
			
			wish_YY.chongxinshuohua(true);
			
			wish_YY.shibie(false);
		

		}else{

			wufashibie();
		}



	}
	//若识别失败，置为true，图标会隐藏，否则相反
	public void wufashibie(){

		// Index 7, 8 or 9, so wish_AudioClip needs at least ten entries.
		wish_CXRange = UnityEngine.Random.Range(7,10);
		
		wish_Animation.CrossFade("shuohua");
		wish_AudioSource.clip = wish_AudioClip[wish_CXRange];
		wish_AudioSource.Play();
		Invoke("chongxinshuohua",2);
	}

	private void chongxinshuohua(){
		wish_YY.chongxinshuohua(true);
	}

}
