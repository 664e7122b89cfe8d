/*
 * Drives two bordered menus, a video picker and a playback control pane, from keyboard keys or a
 * gamepad. Each frame MainHandShank reads input: axes or keys move the highlighted border through
 * hard-coded neighbour indices, and button releases act on whichever border is active by matching
 * its GameObject name to an OpenAndroidActive or TXTFileComFun call. Update then runs timers:
 * wish_HandShankOk is a cooldown allowing one navigation or confirm per wish_DelayedTime seconds,
 * and holding joystick buttons 0, 1 or 2 for wish_DelayedTime2 seconds shows a hint and then seeks
 * back, seeks forward or requests a perspective reset.
 */
using UnityEngine;

public class HandShankControl : MonoBehaviour {

	bool wish_First;//判断是否是确认键
	public GameObject[] wish_PickMovieBorderUI;//选择视频菜单下的边框ui集合
	public GameObject[] wish_ControlPaneBorderlUI;//播放视频菜单下的按钮ui集合
	public GameObject wish_PickMovieUI;//选择视频UI
	public GameObject tishi1;
	public GameObject wish_ControlPaneUI;//播放视频UI
	int wish_PickMovieBorderIndex;//选择视频边框ui下标
	int wish_ControlPaneBorderIndex;//播放视频边框ui下标
	/// <summary>
	/// Toggles between 0 and 1 each time the pause border is confirmed; 0 means the next confirm
	/// pauses.
	/// </summary>
	int wish_MoviePlayState;//视频是否停止下标
	int wish_MovieVolumeState;//视频静音
	int wish_RefreshState;//刷新下标
	/// <summary>
	/// 0 when no seek hold is active, 1 after joystick button 1 goes down (forward), 2 after
	/// joystick button 0 goes down (back).
	/// </summary>
	int wish_StateKJKT;
	/// <summary>
	/// bHandHold is true while a button 2 hold is being timed; bHandHold2 becomes true once that
	/// hold has lasted wish_DelayedTime2.
	/// </summary>
	bool bHandHold;
	bool bHandHold2;
	/// <summary>
	/// wish_DelayedTime is the cooldown between accepted presses; wish_DelayedTime2 is how long a
	/// button must be held before its hold action fires.
	/// </summary>
	public float wish_DelayedTime;//按键的操作频率
	public float wish_DelayedTime2;//按键的操作频率
	float wish_Time;//按键的操作频率
	float wish_Time2;//按键的操作频率
	/// <summary>
	/// Starts false, so nothing is accepted until the first cooldown of wish_DelayedTime has
	/// elapsed.
	/// </summary>
	bool wish_HandShankOk;//是否能再次按键
	public TXTFileComFun wish_TXTFileComFun;//3D切换枚举方法
	public OpenAndroidActive wish_OpenAndroidActive;//选择视频方法
	public GameObject wish_KJtishi;
	/// <summary>
	/// wish_KJKT is true while a button 0 or 1 hold is running; wish_KJKT2 becomes true once that
	/// hold has passed wish_DelayedTime2.
	/// </summary>
	bool wish_KJKT;
	bool wish_KJKT2;
	public TextMesh tKJKTtishi;
	public MediaPlayerCtrl wish_MediaPlayerCtrl;//获取视频总长度


	// Use this for initialization
	void Start () {
		wish_First = true;
		wish_PickMovieBorderIndex=0;
		wish_ControlPaneBorderIndex = 0;
		wish_MoviePlayState = 0;
		wish_MovieVolumeState = 0;
		wish_RefreshState = 0;
		wish_KJKT = false;
		wish_KJKT2 = false;
		wish_StateKJKT = 0;
		// Replaces any inspector value, so wish_KJtishi must carry a TextMesh or the hint updates
		// will fail.
		tKJKTtishi = wish_KJtishi.GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {


	
		MainHandShank();


		// Every accepted press clears wish_HandShankOk; it only becomes true again after
		// wish_DelayedTime seconds, which throttles axis input that stays past the threshold for
		// many frames.
		if(wish_HandShankOk == false)
		{
			wish_Time += Time.deltaTime;
			if (wish_Time>wish_DelayedTime) {
				wish_HandShankOk = true;
				wish_Time =0;
			}
		}
		
		// wish_Time2 is shared by this hold timer and the seek hold timer below, so both run off
		// the same elapsed time.
		if (bHandHold)
		{
			tishi1.SetActive(true);
			wish_Time2 += Time.deltaTime;
			if (wish_Time2>wish_DelayedTime2) {

				tishi1.SetActive(false);
				bHandHold2 = true;
				bHandHold = false;
				wish_Time2 = 0;
				OpenDiveSensor.StartPerspectiveReduction = true;

			}
			
		}


		// wish_Time2 is not reset in this branch, so once the delay has passed the 500-unit seek
		// and the mute repeat every frame until the button is released.
		if (wish_KJKT)
		{
			wish_KJtishi.SetActive(true);
			if(wish_StateKJKT == 1)
			{
				tKJKTtishi.text = "按住按钮,即将开始快进";
			}
			if(wish_StateKJKT == 2)
			{
				tKJKTtishi.text = "按住按钮,即将开始快退";
			}
			wish_Time2 += Time.deltaTime;
			if (wish_Time2>wish_DelayedTime2) {
				tKJKTtishi.text = string.Empty;
				wish_KJtishi.SetActive(false);
				wish_KJKT2 = true;
				wish_KJKT = true;
				if(wish_StateKJKT == 1)
				{
					kuaiJinTuiTime = wish_MediaPlayerCtrl.GetSeekPosition();
					kuaiJinTuiTime += 500;
					iDuration = wish_MediaPlayerCtrl.GetDuration();
					// Example: position 9800 with duration 10000 gives 10300, which is not below
					// the duration, so no seek happens near the end.
					if(kuaiJinTuiTime < iDuration)
					{
						wish_MediaPlayerCtrl.SeekTo(kuaiJinTuiTime);
					}

				}
				if(wish_StateKJKT == 2)
				{
					kuaiJinTuiTime = wish_MediaPlayerCtrl.GetSeekPosition();
					kuaiJinTuiTime -= 500;
					// Example: position 400 gives -100, so no seek happens near the start.
					if(kuaiJinTuiTime >0)
					{
						wish_MediaPlayerCtrl.SeekTo(kuaiJinTuiTime);
					}

				}

				wish_OpenAndroidActive.VolumeMute();




			}
			
		}
		
	}
	/// <summary>
	/// Scratch values for the seek target and the duration, written only by Update's seek branch.
	/// </summary>
	int kuaiJinTuiTime;
	int iDuration;




	void MainHandShank()
	{




		// Only one direction branch runs per frame, tested in the order W, D, S, A; an axis value
		// beyond 0.6 in either direction counts as pressed on every frame it stays there.
		if(Input.GetKeyDown(KeyCode.W) || Input.GetAxis("Forward And Back") < -0.6)
		{


			if(wish_HandShankOk == true)
			{
				wish_HandShankOk = false;
				if(wish_PickMovieUI.activeSelf)
				{
					// Picker indices form two rings, 0–4 and 5–10; this moves from the first ring
					// into the second, landing on 5 or 8.
					if(wish_PickMovieBorderIndex==0 || wish_PickMovieBorderIndex==4)
					{
						PickMovieBorderMove(5);
					}
					else if(wish_PickMovieBorderIndex==1 || wish_PickMovieBorderIndex==2  || wish_PickMovieBorderIndex==3)
					{
						PickMovieBorderMove(8);
					}
				}
				// Control pane indices form two rings, 0–5 and 6–7; so the arrays need at least 11
				// and 8 entries respectively.
				if(wish_ControlPaneUI.activeSelf)
				{
					if(wish_ControlPaneBorderIndex>=0 && wish_ControlPaneBorderIndex<=5)
					{
						ControlPaneBorderMove(6);
					}
				}
			}
		}
		else if(Input.GetKeyDown(KeyCode.D) || Input.GetAxis("Left And Right") > 0.6)
		{

			if(wish_HandShankOk == true)
			{
				wish_HandShankOk = false;
				if(wish_PickMovieUI.activeSelf)
				{
					// Right steps forward within each ring and wraps at the end, for example 4 to
					// 0 and 10 to 5.
					if(wish_PickMovieBorderIndex>=0 && wish_PickMovieBorderIndex<=3)
					{
						PickMovieBorderMove(wish_PickMovieBorderIndex+1);
					}
					else if(wish_PickMovieBorderIndex==4)
					{
						PickMovieBorderMove(0);
					}
					else if(wish_PickMovieBorderIndex>=5 && wish_PickMovieBorderIndex<=9)
					{
						PickMovieBorderMove(wish_PickMovieBorderIndex+1);
					}
					else if(wish_PickMovieBorderIndex==10)
					{
						PickMovieBorderMove(5);
					}
					
				}
				if(wish_ControlPaneUI.activeSelf)
				{
					if(wish_ControlPaneBorderIndex >= 0 && wish_ControlPaneBorderIndex < 5)
					{
						ControlPaneBorderMove(wish_ControlPaneBorderIndex+1);
					}
					else if(wish_ControlPaneBorderIndex == 5)
					{
						ControlPaneBorderMove(0);
					}
					else if(wish_ControlPaneBorderIndex == 6)
					{
						ControlPaneBorderMove(7);
					}
					else if(wish_ControlPaneBorderIndex ==7)
					{
						ControlPaneBorderMove(6);
					}
					
				}
			}

			
			
		}
		else if(Input.GetKeyDown(KeyCode.S) || Input.GetAxis("Forward And Back") > 0.6)
		{
			
			
			if(wish_HandShankOk == true)
			{
				wish_HandShankOk = false;
				
				if(wish_PickMovieUI.activeSelf)
				{
					// Any index in the second ring returns to 0 in the first.
					if(wish_PickMovieBorderIndex>=5 && wish_PickMovieBorderIndex<=wish_PickMovieBorderUI.Length)
					{
						PickMovieBorderMove(0);
					}
				}
				if(wish_ControlPaneUI.activeSelf)
				{
					if(wish_ControlPaneBorderIndex ==6 || wish_ControlPaneBorderIndex ==7)
					{
						ControlPaneBorderMove(0);
					}
				}
			}
			
			
		}
		else if(Input.GetKeyDown(KeyCode.A) || Input.GetAxis("Left And Right") < -0.6)
		{

			if(wish_HandShankOk == true)
			{
				wish_HandShankOk = false;
				if(wish_PickMovieUI.activeSelf)
				{
					// Left mirrors right: it steps back within each ring and wraps, for example 0
					// to 4 and 5 to 10.
					if(wish_PickMovieBorderIndex==0)
					{
						PickMovieBorderMove(4);
					}
					else if(wish_PickMovieBorderIndex>=1 && wish_PickMovieBorderIndex<=3)
					{
						PickMovieBorderMove(wish_PickMovieBorderIndex-1);
					}
					else if(wish_PickMovieBorderIndex<=10 && wish_PickMovieBorderIndex>=6)
					{
						PickMovieBorderMove(wish_PickMovieBorderIndex-1);
					}
					else if(wish_PickMovieBorderIndex==5)
					{
						PickMovieBorderMove(10);
					}
					
				}
				if(wish_ControlPaneUI.activeSelf)
				{
					if(wish_ControlPaneBorderIndex<=5 && wish_ControlPaneBorderIndex>0)
					{
						ControlPaneBorderMove(wish_ControlPaneBorderIndex-1);
					}
					else if(wish_ControlPaneBorderIndex==0)
					{
						ControlPaneBorderMove(5);
					}
					else if(wish_ControlPaneBorderIndex==6)
					{
						ControlPaneBorderMove(7);
					}
					else if(wish_ControlPaneBorderIndex==7)
					{
						ControlPaneBorderMove(6);
					}
				}
			}	
			
		}
		

		wish_First = false;

		// This else-if chain handles at most one button event per frame, and J or the release of
		// button 3 is tested first.
		if(Input.GetKeyDown(KeyCode.J) || Input.GetKeyUp(KeyCode.JoystickButton3))
		{
			if(wish_First == true)
			{
				wish_First = false;
			}
			
			if(wish_HandShankOk == true)
			{
				wish_HandShankOk = false;
				wish_PickMovieUI.SetActive(true);
				wish_ControlPaneUI.SetActive(false);
				// wish_RefreshState latches to 1, so only the first opening of the picker triggers
				// this Refresh.
				if(wish_RefreshState == 0)
				{
					wish_OpenAndroidActive.Refresh();
					wish_RefreshState = 1;
				}
			}
			
		}
		else if(Input.GetKeyDown(KeyCode.JoystickButton2))
		{
			// Starts timing a button 2 hold; Update shows the hint and fires the perspective reset
			// once the hold reaches wish_DelayedTime2.
			bHandHold =true;
		}
		else if(Input.GetKey(KeyCode.JoystickButton2))
		{
			// After the hold has fired, keeping the timer at zero and bHandHold false stops Update
			// from firing it again while the button stays down.
			if(bHandHold2)
			{
				wish_Time2 = 0;
				bHandHold =false;
			}

		}
		else if(Input.GetKeyDown(KeyCode.U) || Input.GetKeyUp(KeyCode.JoystickButton2))
		{

			tishi1.SetActive(false);
			if(bHandHold2)
			{
				bHandHold2 = false;
				wish_Time2 = 0;
				bHandHold = false;
				if(wish_StateKJKT == 0)
				{
					wish_MediaPlayerCtrl.SetSpeed(1);
					wish_OpenAndroidActive.shengyin();
				}
				
			}
			else
			{
				bHandHold2 = false;
				wish_Time2 = 0;
				bHandHold = false;
				if(wish_First == true)
				{
					wish_First = false;
				}

				
				if(wish_HandShankOk == true)
				{
					wish_HandShankOk = false;
					wish_PickMovieUI.SetActive(false);
					wish_ControlPaneUI.SetActive(true);
				}
			}



		}
		
		
		else if(Input.GetKeyDown(KeyCode.JoystickButton1))
		{
			// Starts the forward-seek hold that Update times and carries out.
			wish_KJKT = true;
			wish_StateKJKT = 1;
		}
		else if(Input.GetKey(KeyCode.JoystickButton1))
		{
			if(wish_KJKT2)
			{
			}
		}
		else if(Input.GetKeyDown(KeyCode.I) || Input.GetKeyUp(KeyCode.JoystickButton1))
		{
			// Clearing the hint and the seek state comes first, so both paths below see
			// wish_StateKJKT as 0.
			tKJKTtishi.text = string.Empty;
			wish_KJtishi.SetActive(false);
			wish_StateKJKT = 0;
			// A release after a completed seek hold returns to normal speed with sound; a short
			// press acts as confirm on the active border.
			if(wish_KJKT2)
			{

				wish_KJKT2 = false;
				wish_Time2 = 0;
				wish_KJKT = false;
				if(wish_StateKJKT == 0)
				{
					wish_MediaPlayerCtrl.SetSpeed(1);
					wish_OpenAndroidActive.shengyin();
				}
			}
			else
			{
				wish_KJKT2 = false;
				wish_Time2 = 0;
				wish_KJKT = false;
				if(wish_First == true)
				{
					wish_First = false;
				}
				
				if(wish_HandShankOk == true)
				{
					wish_HandShankOk = false;
					if(wish_PickMovieUI.activeSelf)
					{
						// Checks every border in the array; Move methods keep only one border
						// active, so normally one action runs.
						for(int i =0;i <wish_PickMovieBorderUI.Length;i++)
						{
							if(wish_PickMovieBorderUI[i].activeSelf)
							{
								if(wish_PickMovieBorderUI[i].name.Equals("selectVideo1Border"))
								{
									wish_OpenAndroidActive.selectVideo1();
								}
								else if(wish_PickMovieBorderUI[i].name.Equals("selectVideo2Border"))
								{
									wish_OpenAndroidActive.selectVideo2();
								}
								else if(wish_PickMovieBorderUI[i].name.Equals("selectVideo3Border"))
								{
									wish_OpenAndroidActive.selectVideo3();
								}
								else if(wish_PickMovieBorderUI[i].name.Equals("BackBorder"))
								{
									wish_OpenAndroidActive.Back();
								}
								else if(wish_PickMovieBorderUI[i].name.Equals("RefreshBorder"))
								{
									// Refresh is skipped while sIsResource is "1".
									if(wish_OpenAndroidActive.sIsResource != "1")
									{
										wish_OpenAndroidActive.Refresh();
									}
									
								}
								else if(wish_PickMovieBorderUI[i].name.Equals("CloseBorder"))
								{
									wish_OpenAndroidActive.Close();
								}
								else if(wish_PickMovieBorderUI[i].name.Equals("moshiPTBorder"))
								{
									wish_TXTFileComFun.controlPlayModes(1);
								}
								else if(wish_PickMovieBorderUI[i].name.Equals("moshiZuoYou3DBorder"))
								{
									wish_TXTFileComFun.controlPlayModes(2);
								}
								else if(wish_PickMovieBorderUI[i].name.Equals("moshiShangXia3DBorder"))
								{
									wish_TXTFileComFun.controlPlayModes(3);
								}
								else if(wish_PickMovieBorderUI[i].name.Equals("selectVideoHouFanBorder"))
								{
									wish_OpenAndroidActive.selectVideoHouFan();
								}
								else if(wish_PickMovieBorderUI[i].name.Equals("selectVideoQianFanBorder"))
								{
									wish_OpenAndroidActive.selectVideoQianFan();
								}
							}
						}
					}
					// Checked independently of the picker, so if both menus are active, both can
					// act on one confirm.
					if(wish_ControlPaneUI.activeSelf)
					{
						for(int i =0;i <wish_ControlPaneBorderlUI.Length;i++)
						{
							if(wish_ControlPaneBorderlUI[i].activeSelf)
							{
								if(wish_ControlPaneBorderlUI[i].name.Equals("RebroadcastBorder"))
								{
									wish_OpenAndroidActive.Rebroadcast();
								}
								else if(wish_ControlPaneBorderlUI[i].name.Equals("PauseBorder"))
								{
									if(wish_MoviePlayState==0)
									{
										wish_OpenAndroidActive.PauseMovie();
										wish_MoviePlayState = 1;
									}
									else if(wish_MoviePlayState==1)
									{
										wish_OpenAndroidActive.PlayMovie();
										wish_MoviePlayState = 0;
									}
								}
								else if(wish_ControlPaneBorderlUI[i].name.Equals("centerBorder"))
								{
									wish_OpenAndroidActive.center();
									// Re-centering the view also requests the same perspective
									// reset that a long press of button 2 triggers.
									OpenDiveSensor.StartPerspectiveReduction = true;
								}
								else if(wish_ControlPaneBorderlUI[i].name.Equals("muteBorder"))
								{
									if(wish_MovieVolumeState==0)
									{
										wish_OpenAndroidActive.VolumeMute();
										wish_MovieVolumeState = 1;
									}
									else if(wish_MovieVolumeState==1)
									{
										wish_OpenAndroidActive.shengyin();
										wish_MovieVolumeState = 0;
									}
								}
								else if(wish_ControlPaneBorderlUI[i].name.Equals("Volume-Border"))
								{
									wish_OpenAndroidActive.VolumeReduce();
								}
								else if(wish_ControlPaneBorderlUI[i].name.Equals("Volume+Border"))
								{
									wish_OpenAndroidActive.VolumeAdd();
								}
								else if(wish_ControlPaneBorderlUI[i].name.Equals("MenuBorder"))
								{
									wish_OpenAndroidActive.Menu();
								}
								else if(wish_ControlPaneBorderlUI[i].name.Equals("CloseBorder"))
								{
									wish_OpenAndroidActive.Close();
								}
							}
						}
					}
				}
			}

		}

		else if(Input.GetKeyDown(KeyCode.JoystickButton0))
		{
			// Starts the backward-seek hold that Update times and carries out.
			wish_KJKT = true;
			wish_StateKJKT = 2;
		}
		else if(Input.GetKey(KeyCode.JoystickButton0))
		{
			if(wish_KJKT2)
			{
			}
		}
		else if(Input.GetKeyDown(KeyCode.O) ||Input.GetKeyUp(KeyCode.JoystickButton0))
		{
			tKJKTtishi.text = string.Empty;
			wish_KJtishi.SetActive(false);
			wish_StateKJKT = 0;
			// A release after a completed hold restores speed and sound; a short press hides both
			// menus.
			if(wish_KJKT2)
			{

				wish_KJKT2 = false;
				wish_Time2 = 0;
				wish_KJKT = false;
				if(wish_StateKJKT == 0)
				{
					wish_MediaPlayerCtrl.SetSpeed(1);
					wish_OpenAndroidActive.shengyin();
				}
			}
			else
			{
				wish_KJKT2 = false;
				wish_Time2 = 0;
				wish_KJKT = false;
				if(wish_First == true)
				{
					wish_First = false;
				}
				if(wish_HandShankOk == true)
				{
					wish_HandShankOk = false;
					wish_ControlPaneUI.SetActive(false);
					wish_PickMovieUI.SetActive(false);
					
				}
			}


			
		}
	}

	
	/// <summary>
	/// Shows the current border in each menu; the arrays must be non-empty and the stored indices
	/// in range.
	/// </summary>
	public void Init()
	{
		wish_PickMovieBorderUI[wish_PickMovieBorderIndex].SetActive(true);
		wish_ControlPaneBorderlUI[wish_ControlPaneBorderIndex].SetActive(true);
	}
	/// <summary>
	/// Indices are kept, so a later Init shows the same selection again.
	/// </summary>
	public void Hide()
	{
		for(int i=0; i<wish_PickMovieBorderUI.Length;i++)
		{
			wish_PickMovieBorderUI[i].SetActive(false);
		}
		for(int i=0; i<wish_ControlPaneBorderlUI.Length;i++)
		{
			wish_ControlPaneBorderlUI[i].SetActive(false);
		}
	}
	/// <summary>
	/// Turning the old border off before the new one on keeps exactly one border active per array;
	/// Num must be a valid index.
	/// </summary>
	void PickMovieBorderMove(int Num)
	{
		wish_PickMovieBorderUI[wish_PickMovieBorderIndex].SetActive(false);
		wish_PickMovieBorderIndex=Num;
		wish_PickMovieBorderUI[wish_PickMovieBorderIndex].SetActive(true);
	}
	void ControlPaneBorderMove(int Num)
	{
		wish_ControlPaneBorderlUI[wish_ControlPaneBorderIndex].SetActive(false);
		wish_ControlPaneBorderIndex=Num;
		wish_ControlPaneBorderlUI[wish_ControlPaneBorderIndex].SetActive(true);
	}


}
