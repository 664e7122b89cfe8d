/*
 * Runs a video player scene driven by a pointer ray and by speech text. Each physics step a ray
 * from wish_RemoteStartPoint picks the Remote-tagged control it hits, and keeping it there for
 * wish_RemotePitchOnTime seconds fires that control's play, volume, page, mode or menu action. A
 * once-per-second timer updates the progress slider, reads recognized speech from a device file
 * and applies the winning keyword's player command. Android calls go through the current Unity
 * activity, and string results arrive in sLocalPath, sLocalThumbnailPath, sIsResource and
 * sIsSystemGo. Shared flags such as wish_ishaveLZ, wish_Remotestate and sIsResource link the ray
 * handler, the timers and OnGUI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// The ray follows the forward axis of the object this is attached to. Start and the handlers use
/// the inspector references directly, so every public GameObject, Camera and player field must be
/// assigned before the scene runs.
/// </summary>
public class OpenAndroidActive : MonoBehaviour
{
    /// <summary>
    /// Lines read from the shared text file after a back action: entry 0 becomes
    /// TXTFileComFun.sPlayMode and entry 1 decides whether scene 0 reloads.
    /// </summary>
    private ArrayList infoall;
    /// <summary>
    /// The current Unity activity, fetched once in Start; used for the back request, the list
    /// refresh request and the speech acknowledgement calls.
    /// </summary>
    private AndroidJavaObject m_activity;
    private string s;
    private string testTXT;
    /// <summary>
    /// Time.time of the most recent frame with a touch; Update hides the GUI back button once five
    /// seconds pass without another touch.
    /// </summary>
    private float lastTime = 0;
    private bool ShowButton = false;

    [HideInInspector] public string isSelectMovie;
    [HideInInspector] public Transform curTransform;
    private MediaPlayerCtrl mpc;

    /// <summary>
    /// Forward playback speed chosen by voice, stepped from 1 up to a cap of 4; play and the
    /// backward command set it back to 1.
    /// </summary>
    private float wish_MediaSpeedKJ = 1;
    /// <summary>
    /// Backward playback speed chosen by voice, stepped from -1 down to a floor of -4; play and the
    /// forward command set it back to -1.
    /// </summary>
    private float wish_MediaSpeedKT = -1;
    /// <summary>
    /// Volume level kept in tenths, starting at half; play and unmute apply it again because mute
    /// and speed changes set the player itself to 0.
    /// </summary>
    private float wish_SetVolume = 0.5f;
    private TXTFileComFun FileComFun;
    private GameObject ObjCameraController;

    /// <summary>
    /// Each of these holds a Parsing result: the position just past the keyword's last match in the
    /// speech text, or 0 when the keyword is absent. A command fires only when its result is the
    /// largest in its group.
    /// </summary>
    private int wish_indextstart;
    private int wish_indextpause;
    private int wish_indextstop;
    private int wish_indextkuaijin;
    private int wish_indextkuaitui;
    private int wish_indextrebroadcast;
    private int wish_indextvolumeadd;
    private int wish_indextvolumereduce;
    private int wish_indextvolumemute;
    private int wish_indextopenRemote;
    private int wish_indextcloseRemote;
    private int wish_indextCenter;
    private int xg_center;

    private bool wish_isVoicekuaijinortui;
    private bool wish_isRemotekuaijinortui;
    private bool wish_isRemoteOpen;
    /// <summary>
    /// When false, RemoteIcon hides both pointer icons whatever wish_Remotestate says.
    /// </summary>
    private bool wish_isRemoteTexture;
    private bool wish_isCloseRemote;
    /// <summary>
    /// One-shot guard for dwell actions: 1 lets the next action fire and 2 blocks repeats. Only an
    /// unmatched Remote-tagged name, or Ready, Refreshing or UIRemote, sets it back to 1.
    /// </summary>
    private int wish_ishaveLZ = 1;

    public GameObject wish_RemoteStartPoint;
    private Vector3 wish_RemotePoint;
    private Vector3 wish_RemotePointR;
    private Vector3 wish_RemotePointL;

    /// <summary>
    /// Seconds the ray must stay on a control before it acts; the volume, page and fast buttons
    /// also repeat at this interval while held.
    /// </summary>
    private float wish_RemotePitchOnTime = 1.5f;
    /// <summary>
    /// Icon state read by RemoteIcon: 1 shows wish_MRIcon, 2 shows wish_XZIcon, and 0 or any other
    /// value shows neither.
    /// </summary>
    private int wish_Remotestate = 0;
    /// <summary>
    /// Dwell time on the current button. After an action fires it is set to Time.time, so later
    /// comparisons against wish_RemotePitchOnTime pass once the app has run longer than that.
    /// </summary>
    private float wish_Timer;
    /// <summary>
    /// wish_TimerPL counts dwell on PlayerYP. wish_TimerPL2 counts how long the slider has been
    /// held still, and wish_TimerPL3 is the window in which that stillness is measured.
    /// </summary>
    private float wish_TimerPL = 0;
    private float wish_TimerPL2 = 0;
    private float wish_TimerPL3 = 0;
    /// <summary>
    /// Dwell on the yuyin object. Looking away does not reset it, so separate glances add up to the
    /// two-second trigger.
    /// </summary>
    private float wish_TimerYY;
    /// <summary>
    /// Time spent on UIBar; the slider follows the pointer only after half a second.
    /// </summary>
    private float JinDuTiaoTimer;

    /// <summary>
    /// Slider values sampled early in the UIBar window and again after half a second. A difference
    /// under 0.05 counts as holding still.
    /// </summary>
    private float BarLong1;
    private float BarLong2;
    public Camera wish_R;
    public Camera wish_L;
    public MediaPlayerCtrl wish_MPCR;


    private string VoiceText;
    private ArrayList wish_list;
    /// <summary>
    /// Counts of forward and backward keyword matches, added up by Parsing. Each match adds one
    /// speed step when the matching command fires, and that branch then sets the count back to 0.
    /// </summary>
    private int wish_MediaCountKJ = 0;
    private int wish_MediaCountKT = 0;
    public Transform LZ;
    public GameObject wish_CtrlsBtn;

    public GameObject wish_MRIcon;
    public GameObject wish_XZIcon;
    public Transform wish_LZponit;

    public GameObject wish_PlayBtn;
    public GameObject wish_PauseBtn;
    public GameObject wish_MuteBtn;
    public GameObject wish_NoMuteBtn;
    public Icons wish_IconInit;
    public AnimationMM wish_AnimationMM;
    public bool wish_shuohuaOK;
    /// <summary>
    /// Set true whenever a voice branch matches; other code reads it through shibieshuohua and sets
    /// it through shibie.
    /// </summary>
    private bool wish_shibieOK = false;
    public TXTFileComFun wish_TXTFileComFun;

    public GameObject zhezhaowu;

    public UISlider slider;
    public TextMesh TEnd;
    public TextMesh TING;

    /// <summary>
    /// Read from PlayerPrefs in Start. A value of 0 in scene cinema2 enables the wish_Course* and
    /// wish_YYCourse flags.
    /// </summary>
    private int wish_Date = 0;
    public bool wish_CoursePlayerYP = false;
    public bool wish_CourseCtrl = false;
    public bool wish_CourseCtrlClose = false;
    public bool wish_YYCourse = false;      
    public bool wish_StartYYCourse = false;

    public GameObject tishi1;
    public GameObject tishi2;

    public GameObject selectVideoUI;
    public GameObject goPlayerYP;
    private int iPagesCount;
    /// <summary>
    /// One-based number of the page shown in the three-slot video list.
    /// </summary>
    private int iNowPagesCount = 1;
    /// <summary>
    /// Two-slot history of control names hit by the ray. rayforInt alternates, so one slot holds
    /// this step's name and the other the previous step's name, and a mismatch restarts the dwell.
    /// </summary>
    private string[] sSV;
    public bool wish_LinkHandshank = false;
    private Transform selectVideos1;
    private Transform selectVideos2;
    private Transform selectVideos3;
    public Transform refreshUI;
    private TextMesh yingpianNames1;
    private TextMesh yingpianNames2;
    private TextMesh yingpianNames3;
    public Transform wangqianfan;
    public Transform wanghoufan;
    /// <summary>
    /// Grey tint for page and refresh buttons that are disabled; colorEnabled restores white.
    /// </summary>
    private Color colorNotEnabled = new Color(0.57f, 0.57f, 0.57f, 1f);
    private Color colorEnabled = new Color(1f, 1f, 1f, 1f);
    /// <summary>
    /// Indices into sLocalPathArray and sLocalThumbnailPathArray for the three slots. Page p gives
    /// 3p-3, 3p-2 and 3p-1, so page 2 shows entries 3, 4 and 5.
    /// </summary>
    private int iNowSV1Index;
    private int iNowSV2Index = 1;
    private int iNowSV3Index = 2;
    public GameObject wish_NullMovie;

    private float iPointX;
    /// <summary>
    /// Seek target in milliseconds, from slider value times iDuration.
    /// </summary>
    private int seekPlay;
    private int iDuration;
    /// <summary>
    /// How long the ray has stayed on Remote-tagged objects. Named buttons respond only after it
    /// passes 0.5 s.
    /// </summary>
    private float TimerYC = 0;
    /// <summary>
    /// Flips between 0 and 1 on every physics step that hits a Remote-tagged object, selecting
    /// which sSV slot this step writes.
    /// </summary>
    private int rayforInt = 0;


    /// <summary>
    /// sLocalPath split on '|', one entry per video. The thumbnail array is split the same way and
    /// indexed with the same slot indices.
    /// </summary>
    private string[] sLocalPathArray;
    private string[] sLocalThumbnailPathArray;

    // 本地视频播放位置
    [HideInInspector] public string sLocalPath = string.Empty;

    // 本地视频播放缩略图
    [HideInInspector] public string sLocalThumbnailPath = "bb";

    // 本地视频播放状态
    [HideInInspector] public string sIsResource = "0";
    /// <summary>
    /// A value of "1" makes the second VoiceParsing run open the video list and refresh it.
    /// </summary>
    private string sIsSystemGo = "0";

    /// <summary>
    /// Counts VoiceParsing runs up to 3 and then stays there, so the ivp == 2 check passes only on
    /// the second run.
    /// </summary>
    private int ivp = 0;
    /// <summary>
    /// While true, a steady hold on UIBar keeps counting toward a seek. It becomes false after one
    /// seek, so a single hold seeks only once.
    /// </summary>
    private bool zengjia = true;
    /// <summary>
    /// False while the ray is on UIBar, so VoiceParsing stops moving the slider to the play
    /// position while the user drags it.
    /// </summary>
    private bool isBar = true;

    /// <summary>
    /// Makes Menu call Refresh only the first time the list is opened.
    /// </summary>
    private int stateRefresh = 0;
    private string test1 = "aa";

    /// <summary>
    /// Caches the transform and enables the yuyin dwell before the first frame; wish_shibieOK
    /// starts false until a voice command matches.
    /// </summary>
    public void Awake()
    {
        this.curTransform = GetComponent<Transform>();
        wish_shuohuaOK = true;
        wish_shibieOK = false;
    }

    /// <summary>
    /// Sets up the scene in order. It disables the empty slots, caches the slot and name objects,
    /// gets the activity, calls StartActivity2 and geiSystemGo, picks course mode, then starts the
    /// two repeating timers.
    /// </summary>
    void Start()
    {
        wish_LinkHandshank = true;
        wish_CtrlsBtn.SetActive(false);

        sSV = new string[2];
        sSV[0] = string.Empty;
        sSV[1] = string.Empty;

        // FindChild looks up these slots by name under selectVideoUI; SelectVideoFan,
        // SelectVideoClear and the thumbnail loader work on them.
        selectVideos1 = selectVideoUI.transform.FindChild("selectVideo1");
        selectVideos2 = selectVideoUI.transform.FindChild("selectVideo2");
        selectVideos3 = selectVideoUI.transform.FindChild("selectVideo3");

        // Slot colliders stay off until SelectVideoFan fills a slot, so the ray cannot select a
        // slot that has no video.
        selectVideos1.GetComponent<BoxCollider>().enabled = false;
        selectVideos2.GetComponent<BoxCollider>().enabled = false;
        selectVideos3.GetComponent<BoxCollider>().enabled = false;

        yingpianNames1 = selectVideoUI.transform.FindChild("yingpianName1").GetComponent<TextMesh>();
        yingpianNames2 = selectVideoUI.transform.FindChild("yingpianName2").GetComponent<TextMesh>();
        yingpianNames3 = selectVideoUI.transform.FindChild("yingpianName3").GetComponent<TextMesh>();

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // FileComFun is taken from the OVRCameraController object; its globalTimer is enabled,
        // disabled or restarted alongside the player.
        ObjCameraController = GameObject.Find("OVRCameraController");
        FileComFun = ObjCameraController.GetComponent<TXTFileComFun>();

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("StartActivity2");

        tishi1.SetActive(false);
        tishi2.SetActive(false);

        // PlayerPrefs.GetInt returns 0 when the key is absent, so a first run in cinema2 takes the
        // course branch.
        wish_Date = PlayerPrefs.GetInt("wish_Date");

        jo.Call("geiSystemGo");

        if (Application.loadedLevelName == "cinema2" && wish_Date == 0)    //教程页
        {
            wish_StartYYCourse = false;
        }
        else
        {
            wish_StartYYCourse = true;
        }

        // selectVideoSync first runs at 0.3 s and VoiceParsing at 1 s, each then repeating every
        // second. An sIsSystemGo value must arrive before VoiceParsing's second run, about two
        // seconds after Start, to open the list.
        InvokeRepeating ("VoiceParsing", 1, 1);

        InvokeRepeating("selectVideoSync", 0.3f, 1f);

        s = "lujing";
        ShowButton = false;
        testTXT = "aaa";
    }

    /// <summary>
    /// Stores the flag read by VoiceParsing on its second run; later values have no effect on that
    /// check.
    /// </summary>
    private void isSystemGoFun(string isSystemGo)
    {
        sIsSystemGo = isSystemGo;
    }

    /// <summary>
    /// Saves the given System.Drawing image as JPEG into a memory stream and returns the stream's
    /// bytes.
    /// </summary>
    public byte[] imageToByteArray(System.Drawing.Image imagein)
    {
        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        imagein.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
        return ms.ToArray();
    }

    /// <summary>
    /// Waits waitTime seconds, then calls StartActivity3 on the current activity; kysh makes the
    /// same call without the wait.
    /// </summary>
    IEnumerator waitAndStartListening(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("StartActivity3");

    }

    /// <summary>
    /// Each frame it reads the thumbnail entry, keeps slot indices in step with the page, handles
    /// Escape and tracks touches for the GUI back button.
    /// </summary>
    void Update()
    {
        try
        {
            // test1 takes thumbnail entry 4 when the array has that index. Any exception here is
            // dropped by the empty catch.
            if (sLocalThumbnailPathArray != null && sLocalThumbnailPathArray.Length >= 4)
            {
                test1 = sLocalThumbnailPathArray[4];

            }
        }
        catch (Exception e)
        {
        }
        

        try
        {
            // Page 1 yields indices 0, 1 and 2, the same values Refresh sets. Later pages shift by
            // three per page, matching selectVideoQianFan and selectVideoHouFan.
            if (sLocalPathArray != null && sLocalPathArray.Length > 0)
            {
                iNowSV1Index = iNowPagesCount * 3 - 2 - 1;
                iNowSV2Index = iNowPagesCount * 3 - 1 - 1;
                iNowSV3Index = iNowPagesCount * 3 - 1 - 0;
            }
        }
        catch (Exception e)
        {
        }

        // Escape asks the activity to show its back screen, then waitAndReadFile reads the shared
        // file 0.9 s later to see whether scene 0 should reload.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            m_activity.Call("StartActivity1", "showBack");
            StartCoroutine(waitAndReadFile(0.9f));
        }


        // Any touch shows the GUI back button and records the time; five seconds without touches
        // hides it again.
        if (Input.touchCount > 0)
        {
            lastTime = Time.time;
            ShowButton = true;
        }
        if (Time.time - lastTime > 5)
        {
            ShowButton = false;
        }
    }
    

    /// <summary>
    /// Updates the page and refresh buttons, then handles the pointer ray. Controls are matched by
    /// GameObject name, so renaming a button disables it: a name with no branch falls into the
    /// reset branch.
    /// </summary>
    void FixedUpdate()
    {
        // On page 1 the previous-page button gets a name that no branch matches and turns grey, so
        // dwelling on it only resets the timers.
        if (iNowPagesCount == 1)
        {
            wangqianfan.name = "selectVideoQianFanBuLiao";
            wangqianfan.renderer.material.color = colorNotEnabled;
        }
        else
        {
            wangqianfan.name = "selectVideoQianFan";
            wangqianfan.renderer.material.color = colorEnabled;
        }

        // With 7 videos iPagesCount is 3, so page 3 disables next. Right after Refresh iPagesCount
        // is 0, so page 1 leaves next enabled, but selectVideoHouFan then does nothing because 1 <
        // 0 fails.
        if (iNowPagesCount == iPagesCount)
        {
            wanghoufan.name = "selectVideoHouFanBuLiao";
            wanghoufan.renderer.material.color = colorNotEnabled;
        }
        else
        {
            wanghoufan.name = "selectVideoHouFan";
            wanghoufan.renderer.material.color = colorEnabled;
        }
        try
        {
            if (wish_LinkHandshank)
            {
                // The ray starts at wish_RemoteStartPoint and runs along this object's forward
                // axis; only the first collider hit is examined.
                Ray ray = new Ray(wish_RemoteStartPoint.transform.position, transform.forward);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // PlayerYP needs the same 1.5 s dwell and raises wish_CoursePlayerYP in course
                    // mode. Looking at any other collider sets its count back to zero.
                    if (hit.collider.gameObject.name == "PlayerYP")
                    {
                        wish_TimerPL += Time.deltaTime;
                        if (wish_TimerPL >= wish_RemotePitchOnTime)
                        {
                            if (Application.loadedLevelName == "cinema2" && wish_Date == 0)//教程页
                            {
                                wish_CoursePlayerYP = true;
                            }
                            wish_TimerPL = Time.time;
                            wish_TimerPL = 0;

                            // 销毁掉原点按钮，防止再次点击重复开启
                            Destroy(hit.collider.gameObject);
                        }

                    }
                    else
                    {
                        wish_TimerPL = 0f;
                    }

                    // Only Remote-tagged objects enter the button dispatch; any other hit goes to
                    // the reset branch below, which leaves wish_ishaveLZ alone.
                    if (hit.collider.gameObject.tag.Equals("Remote"))
                    {   
                        // The flip happens on every Remote hit, before the name checks, so the sSV
                        // comparisons in the list and menu branches always compare this step with
                        // the previous one.
                        if (rayforInt == 0)
                        {
                            rayforInt = 1;
                        }
                        else
                        {
                            rayforInt = 0;
                        }


                        // These three names are neutral ground: they clear the dwell, the slider
                        // state and the one-shot guard. FixedUpdate renames the refresh button to
                        // Refreshing during a load, so it lands here instead of starting a second
                        // refresh.
                        if (hit.collider.gameObject.name == "Ready" || hit.collider.gameObject.name == "Refreshing" || hit.collider.gameObject.name == "UIRemote")
                        {
                            wish_Timer = 0;
                            wish_isRemoteTexture = true;
                            wish_Remotestate = 1;
                            wish_IconInit.initIcon();

                            JinDuTiaoTimer = 0f;
                            wish_ishaveLZ = 1;
                            wish_isVoicekuaijinortui = false;
                            wish_TimerPL2 = 0f;
                            wish_TimerPL3 = 0f;
                            isBar = true;
                            zengjia = true;
                            BarLong1 = 0;
                            BarLong2 = 0;
                        }
                        else
                        {
                            wish_isRemoteTexture = false;
                        }

                        // Named buttons respond only after the ray has stayed on Remote-tagged
                        // objects for more than 0.5 s. TimerYC is set back to zero by the
                        // unmatched-name branch and the non-Remote branch.
                        TimerYC += Time.deltaTime;
                        if (TimerYC > 0.5)
                        {
                            // Ctrl opens the control panel and hides the video list. It also sets
                            // wish_isRemoteOpen, which keeps the pointer icons visible at the end
                            // of every later ray step.
                            if (hit.collider.gameObject.name == "Ctrl")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    // After firing, wish_Timer holds Time.time, for example 42.0,
                                    // which stays at or above 1.5. Later frames come straight back
                                    // into this block, but wish_ishaveLZ is 2, so they only set
                                    // state 1.
                                    wish_Timer = Time.time;
                                    wish_isRemoteOpen = true;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        wish_CtrlsBtn.SetActive(true);
                                        selectVideoUI.SetActive(false);
                                        if (Application.loadedLevelName == "cinema2" && wish_Date == 0)
                                        {
                                            wish_CourseCtrl = true;
                                        }
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "Start")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;

                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        PlayMovie();
                                        wish_Timer = 0f;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "Pause")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        PauseMovie();
                                        wish_Timer = 0f;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "KJ")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;

                                    InstantiateLZ(wish_LZponit.position);

                                    wish_isRemotekuaijinortui = true;

                                    // wish_Timer was just set to Time.time, so this passes
                                    // whenever the app has run longer than the dwell time, which
                                    // sets the count back to zero for the next repeat.
                                    if (wish_Timer > wish_RemotePitchOnTime)
                                    {
                                        wish_Timer = 0;
                                        wish_IconInit.initIcon();
                                    }
                                }
                            }
                            else if (hit.collider.gameObject.name == "KT")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;

                                    InstantiateLZ(wish_LZponit.position);

                                    wish_isRemotekuaijinortui = true;

                                    if (wish_Timer > wish_RemotePitchOnTime)
                                    {
                                        wish_Timer = 0;
                                        wish_IconInit.initIcon();
                                    }
                                }
                            }
                            else if (hit.collider.gameObject.name == "Rebroadcast")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        Rebroadcast();
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "center")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    center();
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        OpenDiveSensor.StartPerspectiveReduction = true;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "Volume+")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;

                                if (wish_SetVolume < 1)                                   
                                    {
                                        wish_Remotestate = 2;
                                    }
                                else
                                {
                                    wish_Remotestate = 1;
                                }

                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    // Each held interval adds 0.1 through VolumeAdd, and the timer
                                    // then goes back to 0, so holding steps 0.5, 0.6, 0.7 every
                                    // 1.5 s.
                                    if (wish_SetVolume < 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        VolumeAdd();
                                        if (wish_Timer > wish_RemotePitchOnTime)
                                        {
                                            wish_Timer = 0;
                                            wish_IconInit.initIcon();
                                        }
                                    }
                                    else
                                    {
                                        wish_Remotestate = 1;
                                    }
                                }
                            }
                            else if (hit.collider.gameObject.name == "Volume-")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;

                                if (wish_SetVolume > 0)
                                {
                                    wish_Remotestate = 2;
                                }
                                else
                                {
                                    wish_Remotestate = 1;
                                }

                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_SetVolume > 0)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        VolumeReduce();
                                        if (wish_Timer > wish_RemotePitchOnTime)
                                        {
                                            wish_Timer = 0;
                                            wish_IconInit.initIcon();
                                        }
                                    }
                                    else
                                    {
                                        wish_Timer = 0;
                                    }
                                }
                            }
                            else if (hit.collider.gameObject.name == "mute")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        VolumeMute();
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "shengyin")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        shengyin();
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "Close")
                            {
                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        Close();
                                    }
                                }
                            }
                            else if (hit.collider.gameObject.name == "selectVideo1")
                            {

                                sSV[rayforInt] = "selectVideo1";

                                int iRT = 0;
                                if (rayforInt == 0)
                                {
                                    iRT = 1;
                                }
                                else
                                {
                                    iRT = 0;
                                }

                                if (sSV[rayforInt] != sSV[iRT])
                                {
                                    wish_Timer = 0;
                                    wish_Remotestate = 0;
                                    wish_IconInit.initIcon();
                                }


                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;

                                // After the dwell it hands the slot's video to the player and
                                // hides the list, once per guard.
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        selectVideo1();
                                        wish_Timer = 0f;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "selectVideo2")
                            {

                                sSV[rayforInt] = "selectVideo2";

                                int iRT = 0;
                                if (rayforInt == 0)
                                {
                                    iRT = 1;
                                }
                                else
                                {
                                    iRT = 0;
                                }

                                if (sSV[rayforInt] != sSV[iRT])
                                {
                                    wish_Timer = 0;
                                    wish_Remotestate = 0;
                                    wish_IconInit.initIcon();
                                }

                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;

                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        selectVideo2();
                                        wish_Timer = 0f;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "selectVideo3")
                            {
                                sSV[rayforInt] = "selectVideo3";

                                int iRT = 0;
                                if (rayforInt == 0)
                                {
                                    iRT = 1;
                                }
                                else
                                {
                                    iRT = 0;
                                }

                                if (sSV[rayforInt] != sSV[iRT])
                                {
                                    wish_Timer = 0;
                                    wish_Remotestate = 0;
                                    wish_IconInit.initIcon();
                                }

                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;

                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        selectVideo3();
                                        wish_Timer = 0f;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "selectVideoQianFan")
                            {
                                sSV[rayforInt] = "selectVideoQianFan";

                                int iRT = 0;
                                if (rayforInt == 0)
                                {
                                    iRT = 1;
                                }
                                else
                                {
                                    iRT = 0;
                                }

                                if (sSV[rayforInt] != sSV[iRT])
                                {
                                    wish_Timer = 0;
                                    wish_Remotestate = 0;
                                    wish_IconInit.initIcon();
                                }

                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;

                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        selectVideoQianFan();
                                    }
                                    if (wish_Timer > wish_RemotePitchOnTime)
                                    {
                                        wish_Timer = 0;
                                        wish_IconInit.initIcon();
                                        wish_ishaveLZ = 1;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "selectVideoHouFan")
                            {
                                sSV[rayforInt] = "selectVideoHouFan";

                                int iRT = 0;
                                if (rayforInt == 0)
                                {
                                    iRT = 1;
                                }
                                else
                                {
                                    iRT = 0;
                                }

                                if (sSV[rayforInt] != sSV[iRT])
                                {
                                    wish_Timer = 0;
                                    wish_Remotestate = 0;
                                    wish_IconInit.initIcon();
                                }

                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;

                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        selectVideoHouFan();
                                    }
                                    if (wish_Timer > wish_RemotePitchOnTime)
                                    {
                                        wish_Timer = 0;
                                        wish_IconInit.initIcon();
                                        wish_ishaveLZ = 1;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "Menu")
                            {
                                sSV[rayforInt] = "Menu";


                                int iRT = 0;
                                if (rayforInt == 0)
                                {
                                    iRT = 1;
                                }
                                else
                                {
                                    iRT = 0;
                                }

                                if (sSV[rayforInt] != sSV[iRT])
                                {
                                    wish_Timer = 0;
                                    wish_Remotestate = 0;
                                    wish_IconInit.initIcon();
                                }

                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        Menu();
                                        wish_Timer = 0f;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "Back")
                            {
                                sSV[rayforInt] = "Back";

                                int iRT = 0;
                                if (rayforInt == 0)
                                {
                                    iRT = 1;
                                }
                                else
                                {
                                    iRT = 0;
                                }

                                if (sSV[rayforInt] != sSV[iRT])
                                {
                                    wish_Timer = 0;
                                    wish_Remotestate = 0;
                                    wish_IconInit.initIcon();
                                }

                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        Back();
                                        wish_Timer = 0f;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "Refresh")
                            {
                                sSV[rayforInt] = "Refresh";

                                int iRT = 0;
                                if (rayforInt == 0)
                                {
                                    iRT = 1;
                                }
                                else
                                {
                                    iRT = 0;
                                }

                                if (sSV[rayforInt] != sSV[iRT])
                                {
                                    wish_Timer = 0;
                                    wish_Remotestate = 0;
                                    wish_IconInit.initIcon();
                                }

                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        Refresh();
                                        wish_Timer = 0f;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "moshiPT")
                            {
                                sSV[rayforInt] = "moshiPT";

                                int iRT = 0;
                                if (rayforInt == 0)
                                {
                                    iRT = 1;
                                }
                                else
                                {
                                    iRT = 0;
                                }

                                if (sSV[rayforInt] != sSV[iRT])
                                {
                                    wish_Timer = 0;
                                    wish_Remotestate = 0;
                                    wish_IconInit.initIcon();
                                }

                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        wish_TXTFileComFun.controlPlayModes(1);
                                        wish_Timer = 0f;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "moshiZuoYou3D")
                            {
                                sSV[rayforInt] = "moshiZuoYou3D";

                                int iRT = 0;
                                if (rayforInt == 0)
                                {
                                    iRT = 1;
                                }
                                else
                                {
                                    iRT = 0;
                                }

                                if (sSV[rayforInt] != sSV[iRT])
                                {
                                    wish_Timer = 0;
                                    wish_Remotestate = 0;
                                    wish_IconInit.initIcon();
                                }

                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        wish_TXTFileComFun.controlPlayModes(2);
                                        wish_Timer = 0f;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }
                            else if (hit.collider.gameObject.name == "moshiShangXia3D")
                            {
                                sSV[rayforInt] = "moshiShangXia3D";

                                int iRT = 0;
                                if (rayforInt == 0)
                                {
                                    iRT = 1;
                                }
                                else
                                {
                                    iRT = 0;
                                }

                                if (sSV[rayforInt] != sSV[iRT])
                                {
                                    wish_Timer = 0;
                                    wish_Remotestate = 0;
                                    wish_IconInit.initIcon();
                                }

                                wish_Timer += Time.deltaTime;
                                wish_isRemoteTexture = true;
                                wish_Remotestate = 2;
                                if (wish_Timer >= wish_RemotePitchOnTime)
                                {
                                    wish_Timer = Time.time;
                                    if (wish_ishaveLZ == 1)
                                    {
                                        InstantiateLZ(wish_LZponit.position);
                                        wish_ishaveLZ = 2;
                                        wish_TXTFileComFun.controlPlayModes(3);
                                        wish_Timer = 0f;
                                    }
                                    wish_Remotestate = 1;
                                }
                                else
                                {
                                    wish_Remotestate = 2;
                                }
                            }

                            else if (hit.collider.gameObject.name == "UIBar")
                            {
                                // Clearing isBar stops VoiceParsing from pulling the slider back
                                // to the play position while the pointer drags it.
                                isBar = false;

                                JinDuTiaoTimer += Time.deltaTime;

                                if (JinDuTiaoTimer >= 0.5f)
                                {
                                    // The hit x is clamped to [-1, -0.3], shifted by +1 and
                                    // divided by 0.7, which gives 0 to 1. For example, x = -0.65
                                    // gives 0.35 / 0.7 = 0.5; x = -1 or less gives 0, and x = -0.3
                                    // or more gives 1.
                                    iPointX = hit.point.x;

                                    if (iPointX < -1)
                                    {
                                        iPointX = -1;
                                    }
                                    else if (iPointX > -0.3)
                                    {
                                        iPointX = -0.3f;
                                    }

                                    iPointX = iPointX + 1;
                                    iPointX = iPointX / 0.7f;


                                    slider.value = iPointX;
                                    try
                                    {
                                        // Shows the time under the pointer: a 600000 ms video at
                                        // value 0.5 shows 05:00. If the player call throws, the
                                        // label keeps its last text.
                                        iDuration = wish_MPCR.GetDuration();

                                        TING.text = MsecToMinutes((int)(slider.value * iDuration));
                                    }
                                    catch (Exception e)
                                    {
                                        
                                    }

                                    // The value seen in the first 0.2 s of the window is the
                                    // reference. After 0.5 s every step compares against it, and
                                    // staying within 0.05 counts toward the 1.5 s hold.
                                    wish_TimerPL3 += Time.deltaTime;
                                    if (wish_TimerPL3 < 0.2f)
                                    {
                                        BarLong1 = slider.value;
                                    }

                                    if (wish_TimerPL3 > 0.5f)
                                    {
                                        BarLong2 = slider.value;

                                        if (System.Math.Abs(BarLong1 - BarLong2) < 0.05)
                                        {
                                            if(zengjia == true)
                                            {
                                                wish_TimerPL2 += Time.deltaTime;
                                                wish_isRemoteTexture = true;
                                                wish_Remotestate = 2;
                                            }

                                            // A seek happens once per hold because zengjia becomes
                                            // false. Leaving UIBar sets zengjia back to true and
                                            // allows the next seek.
                                            if (wish_TimerPL2 >= wish_RemotePitchOnTime)
                                            {      
                                                
                                                wish_TimerPL2 = 0f;
                                                zengjia = false;
                                                try
                                                {
                                                    InstantiateLZ(wish_LZponit.position);
                                                    wish_Remotestate = 1;
                                                 
                                                }
                                                catch (Exception e)
                                                {
                                                    
                                                }

                                                // For example, slider 0.5 with iDuration 600000
                                                // seeks to 300000 ms. iDuration comes from the label
                                                // update above, so it stays 0 until GetDuration
                                                // first succeeds.
                                                seekPlay = (int)(slider.value * iDuration);
                                                try
                                                {
                                                    wish_MPCR.SeekTo(seekPlay);
                                                }
                                                catch (Exception e)
                                                {

                                                }
                                                
                                            }
                                        }
                                        else
                                        {
                                            // The pointer moved by 0.05 or more, so the steadiness
                                            // window and the hold count start over.
                                            BarLong1 = 0;
                                            BarLong2 = 0;
                                            wish_TimerPL2 = 0;
                                            wish_TimerPL3 = 0f;
                                            wish_Remotestate = 1;
                                            wish_IconInit.initIcon();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                JinDuTiaoTimer = 0f;
                                wish_Timer = 0f;
                                wish_ishaveLZ = 1;
                                wish_Remotestate = 1;
                                wish_isVoicekuaijinortui = false;
                                wish_IconInit.initIcon();

                                TimerYC = 0f;
                                wish_TimerPL2 = 0f;
                                wish_TimerPL3 = 0f;
                                isBar = true;
                                zengjia = true;
                                BarLong1 = 0;
                                BarLong2 = 0;
                            }
                        }
                    }
                    else
                    {
                        // A hit on an untagged collider clears the dwell counts and sets state 0,
                        // which hides both icons. The one-shot guard stays as it is.
                        wish_Timer = 0;
                        wish_Remotestate = 0;
                        wish_IconInit.initIcon();

                        TimerYC = 0f;
                        wish_TimerPL2 = 0f;
                        wish_TimerPL3 = 0f;
                        isBar = true;
                        zengjia = true;
                        BarLong1 = 0;
                        BarLong2 = 0;
                    }

                    // yuyin is checked for any tag and needs two seconds. It plays the animation
                    // once, then wish_shuohuaOK stays false until chongxinshuohua(true) re-enables
                    // it.
                    if (hit.collider.gameObject.name == "yuyin" && wish_shuohuaOK == true)
                    {
                        wish_TimerYY += Time.deltaTime;
                        if (wish_TimerYY >= 2f)
                        {
                            if (Application.loadedLevelName == "cinema2" && wish_Date == 0)//教程页
                            {
                                wish_YYCourse = true;
                            }
                            wish_Timer = Time.time;
                            wish_TimerYY = 0f;
                            wish_shuohuaOK = false;
                            wish_AnimationMM.shuohuaAnimation();
                        }
                    }

                    // An open remote keeps the icons on whatever the branch above set. A close
                    // request hides them once and then clears itself.
                    if (wish_isRemoteOpen == true)
                    {
                        wish_isRemoteTexture = true;
                    }
                    else if (wish_isCloseRemote == true)
                    {
                        wish_isRemoteTexture = false;
                        wish_isCloseRemote = false;
                    }
                }   
            }
        }
        catch (Exception e)
        {
        }



        // Runs even when the ray code throws, because the catch above drops the exception. While a
        // load runs, the refresh button is grey and renamed Refreshing.
        if (sIsResource == "1")
        {
            refreshUI.name = "Refreshing";
            refreshUI.renderer.material.color = colorNotEnabled;
        }
        else
        {
            refreshUI.name = "Refresh";
            refreshUI.renderer.material.color = colorEnabled;
        }
    }

    /// <summary>
    /// When Home is pressed during the frame this runs, it asks the current activity to run
    /// QuitApp.
    /// </summary>
    private void QuitApps()
    {
        if (Input.GetKeyDown(KeyCode.Home))
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("QuitApp");
        }
    }

    /// <summary>
    /// Stores the '|'-separated list of video paths. VoiceParsing splits it every second while
    /// sIsResource is "1".
    /// </summary>
    private void LocalResourcePath(string localPath)
    {
        sLocalPath = localPath;
    }

    /// <summary>
    /// Stores the '|'-separated thumbnail paths, in the same order as the video list, so one index
    /// serves both arrays.
    /// </summary>
    private void LocalResourceThumbnailPath(string localThumbnailPath)
    {
        sLocalThumbnailPath = localThumbnailPath;
    }


    // 本地视频播放状态
    private void isResourceLocalPath(string isResource)
    {
        // A value of "2" takes effect one second later through yanchiState, so the "1" phase's
        // split and name updates run for one more second. Any other value applies at once.
        if (isResource == "2")
        {
            Invoke("yanchiState", 1f);
        }
        else
        {
            sIsResource = isResource;
        }
        
    }

    private void yanchiState()
    {
        // Marks the load finished, which stops the per-second splitting. If no path list arrived,
        // wish_NullMovie is shown.
        sIsResource = "2";

        if (sLocalPath.Equals(string.Empty))
        {
            wish_NullMovie.SetActive(true);
        }

        // Loads thumbnails for the current page's slots, stopping at the array end. With 5
        // thumbnails on page 2 (start index 3), it loads entries 3 and 4 into slots 1 and 2.
        for (int i = 0; sLocalThumbnailPathArray != null && i < 3 && iNowSV1Index + i < sLocalThumbnailPathArray.Length; i++)
        {
            StartCoroutine(ReadImgForSelectVideo(sLocalThumbnailPathArray[iNowSV1Index + i], i + 1));
        }
    }

    void OnGUI()
    {
        // Icons are refreshed on every GUI event, so wish_Remotestate changes made in FixedUpdate
        // appear without further calls.
        RemoteIcon();

        if (ShowButton == true)
        {
            // The back button fades the overlay, asks the activity for its back screen, fades back
            // and then reads the shared file 0.8 s later.
            if (GUI.Button(new Rect(30, 30, 280, 110), "返回"))
            {
                zhezhaowu.SetActive(true);
                zhezhaowu.GetComponent<ChangeSceneOrFunction>().GradientEffect(0f, 1f, 0.075f, 0.5f, string.Empty, string.Empty, 10f);

                m_activity.Call("StartActivity1", "showBack");

                zhezhaowu.GetComponent<ChangeSceneOrFunction>().GradientEffect(1f, 0f, 0.075f, 0.5f, string.Empty, string.Empty, 10f);

                StartCoroutine(waitAndReadFile(0.8f));
            }
        }
    }

    IEnumerator waitAndReadFile(float waitTime)
    {
        // The delay gives the activity time to write the file. An unreadable file or fewer than
        // two lines leaves everything unchanged, and a second line of "1" reloads scene index 0.
        yield return new WaitForSeconds(waitTime);
        infoall = LoadFile("/mnt/sdcard/welreno/files", "fileText.txt");
        if (infoall == null || infoall.Count < 2) yield break;
        TXTFileComFun.sPlayMode = infoall[0].ToString();
        isSelectMovie = infoall[1].ToString();
        if (isSelectMovie == "1")
        {
            Application.LoadLevel(0);
        }
    }

    /// <summary>
    /// Returns every line of path + "//" + name, or null when the file cannot be opened; errors
    /// during reading reach the caller. For example "/a/b" and "c.txt" give "/a/b//c.txt".
    /// </summary>
    private ArrayList LoadFile(string path, string name)
    {
        StreamReader sr = null;
        try
        {
            sr = File.OpenText(path + "//" + name);
        }
        catch (Exception e)
        {
            return null;
        }
        string line;	  
        ArrayList arrlist = new ArrayList();
        while ((line = sr.ReadLine()) != null)
        {
            arrlist.Add(line);
        }
        sr.Close();
        sr.Dispose();
        return arrlist;
    }

    private void LaunchProjectile()
    {

    }

    /// <summary>
    /// Turns milliseconds into mm:ss, dropping leftover milliseconds through integer division. For
    /// example 125999 gives 125 s, which prints as 02:05, and 6000000 gives 100:00 because minutes
    /// above 99 print in full.
    /// </summary>
    private string MsecToMinutes(int iMsec)
    {
        if (iMsec == 0)
        {
            return "00:00";
        }
        else
        {
            int iTotalSeconds = 0;

            string sMinutes = string.Empty;
            string sSeconds = string.Empty;

            iTotalSeconds = iMsec / 1000;

            int iMinutes = iTotalSeconds / 60;
            int iSeconds = iTotalSeconds % 60;

            sMinutes = iMinutes.ToString();
            sSeconds = iSeconds.ToString();

            if (iMinutes == 0)
            {
                sMinutes = "00";
            }
            else if (iMinutes.ToString().Length == 1)
            {
                sMinutes = "0" + iMinutes.ToString();
            }

            if (iSeconds == 0)
            {
                sSeconds = "00";
            }
            else if (iSeconds.ToString().Length == 1)
            {
                sSeconds = "0" + iSeconds.ToString();
            }


            return sMinutes + ":" + sSeconds;
        }
    }

    IEnumerator ReadImgForSelectVideo(string src, int iSVTag)
    {
        WWW www = new WWW("file:///" + src);
        yield return www;

        if (www.error != null || src.Equals(string.Empty) || src.Equals(" "))
        {
            if (iSVTag == 1)
            {
                selectVideos1.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
            }
            else if (iSVTag == 2)
            {
                selectVideos2.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
            }
            else if (iSVTag == 3)
            {
                selectVideos3.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
            }
        }
        else
        {
            if (iSVTag == 1)
            {
                selectVideos1.renderer.material.mainTexture = www.texture;
            }
            else if (iSVTag == 2)
            {
                selectVideos2.renderer.material.mainTexture = www.texture;
            }
            else if (iSVTag == 3)
            {
                selectVideos3.renderer.material.mainTexture = www.texture;
            }
        }
    }


    /// <summary>
    /// Writes a display name into the tagged slot. A stem longer than 10 characters becomes its
    /// first 8 characters, then ..., then the stem's last 2 characters and the extension, so
    /// ABCDEFGHIJKL.mp4 becomes ABCDEFGH...KL.mp4. A name with no dot makes Substring throw, and
    /// SelectVideoFan's catch absorbs it.
    /// </summary>
    private void ReadNameForSelectVideo(string src, int iSVTag)
    {
        string str = "NUll";
        if (iSVTag == 1)
        {
            if (System.IO.Path.GetFileName(src).Substring(0, System.IO.Path.GetFileName(src).LastIndexOf(".")).Length > 10)
            {
                str = System.IO.Path.GetFileName(src).Substring(0, 8);
                str = str + "..." + System.IO.Path.GetFileName(src).Substring(System.IO.Path.GetFileName(src).LastIndexOf(".") - 2, 2);
                str = str + System.IO.Path.GetExtension(src);
            }
            else
            {
                str = System.IO.Path.GetFileName(src);
            }

            yingpianNames1.text = str;
        }
        else if (iSVTag == 2)
        {
            if (System.IO.Path.GetFileName(src).Substring(0, System.IO.Path.GetFileName(src).LastIndexOf(".")).Length > 10)
            {
                str = System.IO.Path.GetFileName(src).Substring(0, 8);
                str = str + "..." + System.IO.Path.GetFileName(src).Substring(System.IO.Path.GetFileName(src).LastIndexOf(".") - 2, 2);
                str = str + System.IO.Path.GetExtension(src);
            }
            else
            {
                str = System.IO.Path.GetFileName(src);
            }

            yingpianNames2.text = str;
        }
        else if (iSVTag == 3)
        {
            if (System.IO.Path.GetFileName(src).Substring(0, System.IO.Path.GetFileName(src).LastIndexOf(".")).Length > 10)
            {
                str = System.IO.Path.GetFileName(src).Substring(0, 8);
                str = str + "..." + System.IO.Path.GetFileName(src).Substring(System.IO.Path.GetFileName(src).LastIndexOf(".") - 2, 2);
                str = str + System.IO.Path.GetExtension(src);
            }
            else
            {
                str = System.IO.Path.GetFileName(src);
            }

            yingpianNames3.text = str;
        }
    }

    /// <summary>
    /// Tags 1 to 3 clear that slot's texture and name and turn off its collider so it cannot be
    /// chosen. Any other tag clears all three slots.
    /// </summary>
    private void SelectVideoClear(int iSVTag)
    {
        if (iSVTag == 1)
        {
            selectVideos1.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
            selectVideos1.GetComponent<BoxCollider>().enabled = false;

            yingpianNames1.text = string.Empty;
        }
        else if (iSVTag == 2)
        {
            selectVideos2.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
            selectVideos2.GetComponent<BoxCollider>().enabled = false;
            yingpianNames2.text = string.Empty;
        }
        else if (iSVTag == 3)
        {
            selectVideos3.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
            selectVideos3.GetComponent<BoxCollider>().enabled = false;
            yingpianNames3.text = string.Empty;
        }
        else
        {
            selectVideos1.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
            selectVideos2.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
            selectVideos3.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
            yingpianNames1.text = string.Empty;
            yingpianNames2.text = string.Empty;
            yingpianNames3.text = string.Empty;

            selectVideos1.GetComponent<BoxCollider>().enabled = false;
            selectVideos2.GetComponent<BoxCollider>().enabled = false;
            selectVideos3.GetComponent<BoxCollider>().enabled = false;
        }

        
    }

    /// <summary>
    /// Fills names and turns on colliders for the current page; thumbnails are loaded elsewhere. On
    /// the last page a remainder of 1 fills only slot 1 and 2 fills two slots: with 7 videos, page
    /// 3 shows entry 6 and clears slots 2 and 3.
    /// </summary>
    private void SelectVideoFan()
    {

        try
        {
            // Any exception from a null or bad entry ends the fill at that point, leaving later
            // slots as they were.
            if (sLocalPathArray != null && sLocalPathArray.Length > 0)
            {
                if (sLocalPathArray.Length % 3 == 1 && iNowPagesCount == iPagesCount)
                {
                    ReadNameForSelectVideo(sLocalPathArray[iNowSV1Index], 1);
                    selectVideos1.GetComponent<BoxCollider>().enabled = true;
                    SelectVideoClear(2);
                    SelectVideoClear(3);
                }
                else if (sLocalPathArray.Length % 3 == 2 && iNowPagesCount == iPagesCount)
                {
                    ReadNameForSelectVideo(sLocalPathArray[iNowSV1Index], 1);
                    ReadNameForSelectVideo(sLocalPathArray[iNowSV2Index], 2);

                    selectVideos1.GetComponent<BoxCollider>().enabled = true;
                    selectVideos2.GetComponent<BoxCollider>().enabled = true;
                    SelectVideoClear(3);
                }
                else
                {
                    ReadNameForSelectVideo(sLocalPathArray[iNowSV1Index], 1);
                    ReadNameForSelectVideo(sLocalPathArray[iNowSV2Index], 2);
                    ReadNameForSelectVideo(sLocalPathArray[iNowSV3Index], 3);

                    selectVideos1.GetComponent<BoxCollider>().enabled = true;
                    selectVideos2.GetComponent<BoxCollider>().enabled = true;
                    selectVideos3.GetComponent<BoxCollider>().enabled = true;
                }
            }
        }
        catch (Exception e)
        {
        }
        
    }

    /// <summary>
    /// Names are refreshed each second only while a load runs (sIsResource "1").
    /// </summary>
    private void selectVideoSync()
    {
        if (sIsResource == "1")
        {
            SelectVideoFan();
        }
        
    }


    /// <summary>
    /// Runs once a second. It handles the one-time list opening, splits the lists during a load,
    /// updates progress labels, then reads the speech file and applies the winning commands.
    /// </summary>
    private void VoiceParsing()
    {
        #region 语音识别

        if (ivp < 3)
        {
            ivp++;
        }

        // Passes only on the second run, because ivp stops at 3.
        if (ivp == 2 && sIsSystemGo == "1")
        {
            selectVideoUI.SetActive(true);
            Refresh();
        }


        // During a load the path lists are split again each second. Page count is the list length
        // divided by three, rounded up: 7 paths give 3 pages and 6 give 2.
        if (sIsResource == "1")
        {
            if (!sLocalPath.Equals(string.Empty))
            {
                sLocalPathArray = sLocalPath.Split('|');
            }
            

            if (sLocalPathArray != null && sLocalPathArray.Length > 0)
            {
                if (sLocalPathArray.Length % 3 == 0)
                {
                    iPagesCount = sLocalPathArray.Length / 3;
                }
                else
                {
                    iPagesCount = sLocalPathArray.Length / 3 + 1;
                }   
            }

            if (!sLocalThumbnailPath.Equals(string.Empty))
            {
                sLocalThumbnailPathArray = sLocalThumbnailPath.Split('|');
            }
            
        }
        

        try
        {
            // The slider follows playback, position over duration, only when both are positive and
            // the pointer is not dragging. For example 150000 of 600000 gives 0.25.
            if (isBar == true)
            {
                try
                {
                    float iSeekPosition = 0;
                    float iLength = 0;
                    iSeekPosition = wish_MPCR.GetSeekPosition();
                    iLength = wish_MPCR.GetDuration();
                    if (iSeekPosition > 0 && iLength > 0)
                    {
                        float fBar = iSeekPosition / iLength;
                        TEnd.text = fBar.ToString();
                        if (fBar > 0)
                        {
                            slider.value = fBar;
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }

            // These labels are set before the speech file is read, so they still update when that
            // read fails.
            TEnd.text = MsecToMinutes(wish_MPCR.GetDuration());
            TING.text = MsecToMinutes(wish_MPCR.GetSeekPosition());

            // Uses the first line of the speech file after synonym rewriting. If the file cannot
            // be read, indexing the list throws and the catch rethrows, which ends this run here.
            wish_list = LoadFile("/mnt/sdcard/welreno/VOC", "WelrenoVoiceText.txt");
            VoiceText = wish_list[0].ToString();
            VoiceText = SynonymTransition(VoiceText);
            // Each keyword's result is the end of its last match, or 0. The forward and backward
            // keywords also add to their match counts.
            wish_indextstart = Parsing(VoiceText, "播放", 0);
            wish_indextpause = Parsing(VoiceText, "暂停", 0);
            wish_indextstop = Parsing(VoiceText, "停止", 0);
            wish_indextkuaijin = Parsing(VoiceText, "快进", 0);
            wish_indextkuaitui = Parsing(VoiceText, "快退", 0);
            wish_indextrebroadcast = Parsing(VoiceText, "重播", 0);
            wish_indextvolumeadd = Parsing(VoiceText, "增加音量", 0);
            wish_indextvolumereduce = Parsing(VoiceText, "减少音量", 0);
            wish_indextvolumemute = Parsing(VoiceText, "静音", 0);
            wish_indextopenRemote = Parsing(VoiceText, "开启", 0);
            wish_indextcloseRemote = Parsing(VoiceText, "关闭", 0);
            wish_indextCenter = Parsing(VoiceText, "定位", 0);

            // A command fires only when its result is strictly greater than every other result in
            // its check, so text with no keywords fires nothing. The position check includes the
            // transport results, but the play check does not include the position result, so text
            // with both can fire both.
            if (wish_indextstart > wish_indextpause && wish_indextstart > wish_indextstop && wish_indextstart > wish_indextkuaijin && wish_indextstart > wish_indextkuaitui && wish_indextstart > wish_indextrebroadcast)
            {
                wish_shibieOK = true;
                m_activity.Call("SpeechRecognitionAlready", "empty");
                
                wish_MPCR.SetVolume(wish_SetVolume);
                wish_MediaSpeedKJ = 1;
                wish_MediaSpeedKT = -1;
                wish_MPCR.SetSpeed(wish_MediaSpeedKJ);
                wish_isVoicekuaijinortui = false;
                wish_MPCR.Play();
                FileComFun.globalTimer.Enabled = true;
                wish_PlayBtn.SetActive(false);
                wish_PauseBtn.SetActive(true);
            }
            if (wish_indextCenter > wish_indextstart && wish_indextCenter > wish_indextpause && wish_indextCenter > wish_indextstop && wish_indextCenter > wish_indextkuaijin && wish_indextCenter > wish_indextkuaitui && wish_indextCenter > wish_indextrebroadcast)
            {
                wish_shibieOK = true;
                m_activity.Call("SpeechRecognitionAlready", "empty");
                InstantiateLZ(wish_LZponit.position);

                OpenDiveSensor.StartPerspectiveReduction = true;
            }
            if (wish_indextpause > wish_indextstart && wish_indextpause > wish_indextstop && wish_indextpause > wish_indextkuaijin && wish_indextpause > wish_indextkuaitui && wish_indextpause > wish_indextrebroadcast)
            {
                wish_shibieOK = true;
                m_activity.Call("SpeechRecognitionAlready", "empty");
                FileComFun.globalTimer.Enabled = false;
                wish_MPCR.Pause();
                wish_PlayBtn.SetActive(true);
                wish_PauseBtn.SetActive(false);
            }
            if (wish_indextstop > wish_indextstart && wish_indextstop > wish_indextpause && wish_indextstop > wish_indextkuaijin && wish_indextstop > wish_indextkuaitui && wish_indextstop > wish_indextrebroadcast)
            {
                wish_shibieOK = true;
                m_activity.Call("SpeechRecognitionAlready", "empty");
                wish_MPCR.Stop();
            }
            if (wish_indextkuaijin > wish_indextstart && wish_indextkuaijin > wish_indextpause && wish_indextkuaijin > wish_indextstop && wish_indextkuaijin > wish_indextkuaitui && wish_indextkuaijin > wish_indextrebroadcast)
            {
                wish_shibieOK = true;
                m_activity.Call("SpeechRecognitionAlready", "empty");
                // Each forward match counted by Parsing adds one speed step, capped at 4: speed 1
                // with two matches becomes 3. Counts add up across runs until this branch fires.
                // Sound is set to 0 while speed is changed.
                for (int i = 1; i <= wish_MediaCountKJ; i++)
                {
                    if (wish_MediaSpeedKJ < 4 )
                    {
                        wish_MediaSpeedKJ++;
                    }
                }
                wish_MediaCountKJ = 0;
                wish_MediaSpeedKT = -1;
                wish_MPCR.SetSpeed(wish_MediaSpeedKJ);
                wish_MPCR.SetVolume(0);
                wish_isVoicekuaijinortui = true;
            }
            if (wish_indextkuaitui > wish_indextstart && wish_indextkuaitui > wish_indextpause && wish_indextkuaitui > wish_indextstop && wish_indextkuaitui > wish_indextkuaijin && wish_indextkuaitui > wish_indextrebroadcast)
            {
                wish_shibieOK = true;
                m_activity.Call("SpeechRecognitionAlready", "empty");
                // Each backward match takes one step down to -4: -1 with three matches becomes -4.
                // The forward speed goes back to 1 so the next forward command starts from normal.
                for (int i = 1; i <= wish_MediaCountKT; i++)
                {
                    if (wish_MediaSpeedKT > -4)
                    {
                        wish_MediaSpeedKT--;
                    }
                }
                wish_MediaCountKT = 0;
                wish_MediaSpeedKJ = 1;
                wish_MPCR.SetSpeed(wish_MediaSpeedKT);
                wish_MPCR.SetVolume(0);
                wish_isVoicekuaijinortui = true;
            }
            if (wish_indextrebroadcast > wish_indextstart && wish_indextrebroadcast > wish_indextpause && wish_indextrebroadcast > wish_indextstop && wish_indextrebroadcast > wish_indextkuaijin && wish_indextrebroadcast > wish_indextkuaitui)
            {
                wish_shibieOK = true;
                m_activity.Call("SpeechRecognitionAlready", "empty");
                wish_MPCR.Stop();
                FileComFun.globalTimer.Stop();
                wish_MPCR.Play();
                FileComFun.globalTimer.Start();
            }
            // The volume group is ranked separately from the transport group, so one sentence can
            // change playback and volume. Adding stops once the level reaches 1, and reducing
            // rounds to tenths.
            if (wish_indextvolumeadd > wish_indextvolumereduce && wish_indextvolumeadd > wish_indextvolumemute)
            {
                wish_shibieOK = true;
                if (wish_SetVolume < 1)
                {
                    m_activity.Call("SpeechRecognitionAlready", "empty");
                    wish_SetVolume += 0.1f;
                    wish_MPCR.SetVolume(wish_SetVolume);
                }
            }
            if (wish_indextvolumereduce > wish_indextvolumeadd && wish_indextvolumereduce > wish_indextvolumemute)
            {
                wish_shibieOK = true;
                if (wish_SetVolume > 0)
                {
                    m_activity.Call("SpeechRecognitionAlready", "empty");
                    wish_SetVolume = (float)Math.Round(wish_SetVolume - 0.1f, 1);
                    wish_MPCR.SetVolume(wish_SetVolume);
                }
            }
            // Mute sets wish_SetVolume itself to 0, unlike the mute button, so a later play keeps
            // the sound off.
            if (wish_indextvolumemute > wish_indextvolumeadd && wish_indextvolumemute > wish_indextvolumereduce)
            {
                wish_shibieOK = true;
                m_activity.Call("SpeechRecognitionAlready", "empty");
                wish_SetVolume = 0;
                wish_MPCR.SetVolume(0);
            }
            // The later of the open and close keywords wins; closing also hides the pointer icons.
            if (wish_indextopenRemote > wish_indextcloseRemote)
            {
                wish_shibieOK = true;
                wish_isRemoteOpen = true;
            }
            if (wish_indextcloseRemote > wish_indextopenRemote)
            {
                wish_shibieOK = true;
                wish_isRemoteOpen = false;
                wish_isRemoteTexture = false;
            }
        }
        catch (Exception e)
        {
            throw;
        }
        #endregion
    }

    /// <summary>
    /// Shows one of the two pointer icons according to wish_Remotestate, or neither when the remote
    /// texture is off or the state is 0.
    /// </summary>
    private void RemoteIcon()
    {
        if (wish_isRemoteTexture == true)
        {
            if (wish_Remotestate == 1)
            {
                wish_MRIcon.SetActive(true);
                wish_XZIcon.SetActive(false);
            }
            else if (wish_Remotestate == 2)
            {
                wish_XZIcon.SetActive(true);
                wish_MRIcon.SetActive(false);
            }
            else
            {
                wish_MRIcon.SetActive(false);
                wish_XZIcon.SetActive(false);
            }
        }
        else
        {
            wish_MRIcon.SetActive(false);
            wish_XZIcon.SetActive(false);
        }
    }
    /// <summary>
    /// Returns the position just past the keyword's last match, or the starting index when there is
    /// none. With a two-character keyword found at 3 and 7 it returns 9. Empty text plays
    /// wufashibie. Forward and backward keywords also count each match.
    /// </summary>
    private int Parsing(string Text, string KeyWord, int indext)
    {
        int wish_indext = 0;

        if (Text != String.Empty)
        {
            while ((wish_indext = Text.IndexOf(KeyWord, indext)) != -1)
            {
                if (KeyWord == "快进")
                {
                    wish_MediaCountKJ++;
                }
                if (KeyWord == "快退")
                {
                    wish_MediaCountKT++;
                }
                indext = wish_indext + KeyWord.Length;
            }
        }
        else
        {
            wish_AnimationMM.wufashibie();

        }
        return indext;
    }

    /// <summary>
    /// Rewrites alternative phrasings into the keywords VoiceParsing searches for, so Parsing needs
    /// only one keyword per command.
    /// </summary>
    private string SynonymTransition(string VT)
    {
        VT = VT.Replace("开始", "播放");
        VT = VT.Replace("音量增加", "增加音量");
        VT = VT.Replace("音量减少", "减少音量");
        VT = VT.Replace("音量降低", "减少音量");
        VT = VT.Replace("降低音量", "减少音量");
        return VT;
    }


    /// <summary>
    /// Spawns an instance of LZ at the given position with no rotation; every dwell or voice action
    /// that gives feedback calls this.
    /// </summary>
    private void InstantiateLZ(Vector3 v3)
    {
        Instantiate(LZ, v3, Quaternion.identity);
    }

    /// <summary>
    /// Sets the yuyin dwell count back to zero and calls StartActivity3 on the current activity
    /// right away.
    /// </summary>
    public void kysh()
    {
        wish_TimerYY = 0;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("StartActivity3");
    }

    /// <summary>
    /// Passing true lets the yuyin dwell trigger again after it has fired.
    /// </summary>
    public void chongxinshuohua(bool shuohua)
    {
        wish_shuohuaOK = shuohua;
    }

    public void shibie(bool shibie)
    {
        wish_shibieOK = shibie;
    }

    public bool shibieshuohua()
    {
        return wish_shibieOK;
    }

    /// <summary>
    /// Enables FileComFun.globalTimer and applies wish_SetVolume again, because mute or speed
    /// commands may have left the player at 0.
    /// </summary>
    public void PlayMovie()
    {
        wish_MPCR.Play();
        FileComFun.globalTimer.Enabled = true;
        wish_MPCR.SetVolume(wish_SetVolume);
        wish_PlayBtn.SetActive(false);
        wish_PauseBtn.SetActive(true);
    }

    /// <summary>
    /// Disables the global timer together with the player and swaps the play and pause buttons.
    /// </summary>
    public void PauseMovie()
    {
        FileComFun.globalTimer.Enabled = false;
        wish_MPCR.Pause();
        wish_PlayBtn.SetActive(true);
        wish_PauseBtn.SetActive(false);
    }

    /// <summary>
    /// Restarts through Stop and Play and only enables the timer, whereas the voice restart stops
    /// and starts the timer.
    /// </summary>
    public void Rebroadcast()
    {
        wish_MPCR.Stop();
        wish_MPCR.Play();
        FileComFun.globalTimer.Enabled = true;
        wish_PlayBtn.SetActive(false);
        wish_PauseBtn.SetActive(true);
    }

    /// <summary>
    /// Has no upper bound of its own; the ray handler checks the level is below 1 before calling
    /// it.
    /// </summary>
    public void VolumeAdd()
    {
        wish_SetVolume += 0.1f;
        wish_NoMuteBtn.SetActive(false);
        wish_MuteBtn.SetActive(true);
        wish_MPCR.SetVolume(wish_SetVolume);
    }

    /// <summary>
    /// Rounding to one decimal keeps repeated 0.1 steps on tenths, so the level can reach exactly
    /// 0.
    /// </summary>
    public void VolumeReduce()
    {
        wish_SetVolume = (float)Math.Round(wish_SetVolume - 0.1f, 1);
        wish_NoMuteBtn.SetActive(false);
        wish_MuteBtn.SetActive(true);
        wish_MPCR.SetVolume(wish_SetVolume);
    }

    /// <summary>
    /// Sets only the player's volume to 0 and leaves wish_SetVolume, so shengyin can restore it.
    /// </summary>
    public void VolumeMute()
    {
        wish_MPCR.SetVolume(0);
        wish_NoMuteBtn.SetActive(true);
        wish_MuteBtn.SetActive(false);
    }

    public void shengyin()
    {
        wish_MPCR.SetVolume(wish_SetVolume);
        wish_NoMuteBtn.SetActive(false);
        wish_MuteBtn.SetActive(true);
    }

    /// <summary>
    /// Shows the list instead of the control panel; only the first call refreshes, through
    /// stateRefresh.
    /// </summary>
    public void Menu()
    {
        wish_CtrlsBtn.SetActive(false);
        selectVideoUI.SetActive(true);
        if (stateRefresh == 0)
        {
            Refresh();
            stateRefresh = 1;
        }
    }

    /// <summary>
    /// Clears wish_isRemoteOpen and sets wish_isCloseRemote, which the end of the next ray step
    /// uses to hide the icons once.
    /// </summary>
    public void Close()
    {
        wish_isRemoteOpen = false;
        wish_isCloseRemote = true;
        wish_CtrlsBtn.SetActive(false);
        selectVideoUI.SetActive(false);
        if (Application.loadedLevelName == "cinema2" && wish_Date == 0)//教程页
        {
            wish_CourseCtrlClose = true;
        }
    }

    /// <summary>
    /// Shows both tishi objects and sets tishi2Class.bCutBegin.
    /// </summary>
    public void center()
    {
        tishi1.SetActive(true);
        tishi2.SetActive(true);
        tishi2Class.bCutBegin = true;
    }

    /// <summary>
    /// Hides the video list and shows the control panel again.
    /// </summary>
    public void Back()
    {
        selectVideoUI.SetActive(false);
        wish_CtrlsBtn.SetActive(true);
    }

    /// <summary>
    /// On page 1 nothing happens. Otherwise it steps back a page, recomputes the slot indices,
    /// refills names and loads thumbnails only for indices inside the thumbnail array.
    /// </summary>
    public void selectVideoQianFan()
    {
        if (iNowPagesCount > 1)
        {
            iNowPagesCount = iNowPagesCount - 1;
            try
            {
                if (sLocalPathArray != null && sLocalPathArray.Length > 0)
                {
                    iNowSV1Index = iNowPagesCount * 3 - 2 - 1;
                    iNowSV2Index = iNowPagesCount * 3 - 1 - 1;
                    iNowSV3Index = iNowPagesCount * 3 - 1 - 0;
                }
            }
            catch (Exception e)
            {
            }

            SelectVideoFan();

            if (sLocalThumbnailPathArray != null)
            {
                if (iNowSV1Index <= (sLocalThumbnailPathArray.Length - 1))
                {
                    StartCoroutine(ReadImgForSelectVideo(sLocalThumbnailPathArray[iNowSV1Index], 1));
                }

                if (iNowSV2Index <= (sLocalThumbnailPathArray.Length - 1))
                {
                    StartCoroutine(ReadImgForSelectVideo(sLocalThumbnailPathArray[iNowSV2Index], 2));
                }

                if (iNowSV3Index <= (sLocalThumbnailPathArray.Length - 1))
                {
                    StartCoroutine(ReadImgForSelectVideo(sLocalThumbnailPathArray[iNowSV3Index], 3));
                }
            }
        }
    }

    /// <summary>
    /// Stops at iPagesCount, which is 0 right after Refresh, so no paging happens until the list
    /// has been split.
    /// </summary>
    public void selectVideoHouFan()
    {
        if (iNowPagesCount < iPagesCount)
        {
            iNowPagesCount = iNowPagesCount + 1;
            try
            {
                if (sLocalPathArray != null && sLocalPathArray.Length > 0)
                {
                    iNowSV1Index = iNowPagesCount * 3 - 2 - 1;
                    iNowSV2Index = iNowPagesCount * 3 - 1 - 1;
                    iNowSV3Index = iNowPagesCount * 3 - 1 - 0;
                }
            }
            catch (Exception e)
            {
            }

            SelectVideoFan();

            if (sLocalThumbnailPathArray != null)
            {
                if (iNowSV1Index <= (sLocalThumbnailPathArray.Length - 1))
                {
                    StartCoroutine(ReadImgForSelectVideo(sLocalThumbnailPathArray[iNowSV1Index], 1));
                }

                if (iNowSV2Index <= (sLocalThumbnailPathArray.Length - 1))
                {
                    StartCoroutine(ReadImgForSelectVideo(sLocalThumbnailPathArray[iNowSV2Index], 2));
                }

                if (iNowSV3Index <= (sLocalThumbnailPathArray.Length - 1))
                {
                    StartCoroutine(ReadImgForSelectVideo(sLocalThumbnailPathArray[iNowSV3Index], 3));
                }
            }
        }
    }

    /// <summary>
    /// Plays the slot's entry only if its index lies inside the path list, so slots past the list
    /// end do nothing.
    /// </summary>
    public void selectVideo1()
    {
        if (sLocalPathArray != null && iNowSV1Index <= (sLocalPathArray.Length - 1))
        {
            wish_TXTFileComFun.ISPlayer(sLocalPathArray[iNowSV1Index]);
            selectVideoUI.SetActive(false);
        }
    }

    public void selectVideo2()
    {
        if (sLocalPathArray != null && iNowSV2Index <= (sLocalPathArray.Length - 1))
        {
            wish_TXTFileComFun.ISPlayer(sLocalPathArray[iNowSV2Index]);
            selectVideoUI.SetActive(false);
        }
    }

    public void selectVideo3()
    {
        if (sLocalPathArray != null && iNowSV3Index <= (sLocalPathArray.Length - 1))
        {
            wish_TXTFileComFun.ISPlayer(sLocalPathArray[iNowSV3Index]);
            selectVideoUI.SetActive(false);
        }
    }

    /// <summary>
    /// Starts a load: it sets sIsResource to "1", clears the strings and paging, then asks the
    /// activity through funRefreshLocalResourcePath, so later path callbacks fill the cleared
    /// fields.
    /// </summary>
    public void Refresh()
    {


        sIsResource = "1";
        sLocalPath = string.Empty;
        sLocalThumbnailPath = string.Empty;
        iPagesCount = 0;
        iNowPagesCount = 1;
        iNowSV1Index = 0;
        iNowSV2Index = 1;
        iNowSV3Index = 2;

        try
        {
            // Array.Clear sets entries to null but keeps both arrays' lengths; the next split in
            // VoiceParsing replaces them.
            if (sLocalPathArray != null && sLocalThumbnailPathArray != null)
            {
                Array.Clear(sLocalPathArray, 0, sLocalPathArray.Length);
                Array.Clear(sLocalThumbnailPathArray, 0, sLocalThumbnailPathArray.Length);
            }
        }
        catch (Exception e)
        {

        }

        m_activity.Call("funRefreshLocalResourcePath");
        selectVideos1.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
        selectVideos2.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
        selectVideos3.renderer.material.mainTexture = Resources.Load("000") as Texture2D;
    }

}
