/*
 * Shows an advert first, then replaces it with the video named in the mode file, and replays that
 * video each time a timer set to its duration elapses. Start shows only the advert and PT surfaces
 * and fades the overlay out. After 1.5 s, waitAndPlayFromFile reads the mode and path, calls
 * ISPlayer and creates the timer. ISPlayer restarts the advert and loads a local file or a stream
 * into scrMediaPT according to the mode. waitAndPlayFile later switches the surfaces, stops the
 * advert, starts the video and arms the timer. The timer's handler only sets bPlayIsOver, and
 * Update stops the video and replays it through waitAndReplayFile.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Timers;

public class TXTFileComFun : MonoBehaviour {
    #region variable
    //--------------------------------console script variable
    [HideInInspector]
    public string FileTextPath =string.Empty;
    /// <summary>
    /// Lines from the last read of the mode file: index 0 is the mode, and the last line becomes
    /// FileTextPath.
    /// </summary>
    private System.Collections.ArrayList infoall;

    //--------------------------------adverisingPlayControl script variable
    private AdvertisingPlayCtrl advMedia;
    //--------------------------------mediaController script variable
    private MediaPlayerCtrl scrMedia_left;
    private MediaPlayerCtrl scrMedia_right;
    /// <summary>
    /// scrMediaPT is the player that every load, play, stop and duration query in this class goes
    /// through.
    /// </summary>
    private MediaPlayerCtrl scrMediaPT;
    
    /// <summary>
    /// These surfaces are toggled as groups by showSurfacesForMode: left and right for modes "1"
    /// and "11", up and down for "3", and the PT renderer for "10" and the default case.
    /// </summary>
    public GameObject goAdvMedia;
    public GameObject goScrMedia_left;
    public GameObject goScrMedia_right;
    public GameObject goScrMediaPT;
    public GameObject goScrMedia_up;
    public GameObject goScrMedia_down;


    //--------------------------------guiSkin
    public GUISkin skin;

    public string wish_FileTextPath;
    //--------------------------------camera controller script variable
    private CameraSeeControlLeft CameraControlL;
    private CameraSeeControlRight CameraControlR;

    //--------------------------------can't read file control variable and control Movie Play variable
    [HideInInspector]
    public bool bReadFile;
    [HideInInspector]
    public static string isSelectMovie;
    private int TimeController;
    /// <summary>
    /// sPlayMode is static, so it keeps its value across scene loads and is shared by every
    /// instance; Start resets it to "0".
    /// </summary>
    [HideInInspector]
    public static string sPlayMode = "0";//--------------------------play mode 0 None 1 360panoramic video 2 three_dimensional video
    private string sLoadingMovie;
    private bool bPlayIsOver;
    //--------------------------------GameOject
    private GameObject ObjCmL,ObjCmR;
    //------------------------------------mediaController script variable
    [HideInInspector]
    public System.Timers.Timer globalTimer;

    private float sizeX = 1.0f;
    private float sizeY = 1.0f;

    /// <summary>
    /// Read as milliseconds by waitAndPlayFile, which divides by 1000, so 10965 gives a 10.965 s
    /// wait before the video replaces the advert.
    /// </summary>
    public static float fAdvertisingTime = 10965.0f;
    /// <summary>
    /// Used as seconds by waitAndReplayFile. PlayMovieFun multiplies it by 1000 for mode "20", so
    /// 3.0 becomes a 3 s wait.
    /// </summary>
    private static float fWT = 3.0f;

    //--------------------------------subtitles script variable
    public LoadZiMuMobile loadzimu;
    private string wish_ZMFileName;
    public bool wish_ISPlayer;
    //---------------------------------------------------packge_1
    public GameObject zhezhaowu;
    
    string testText = "meishi";
    #endregion
    // Use this for initialization
    void Start() {
        // Both components are fetched by their type-name strings and cast.
        advMedia = (AdvertisingPlayCtrl)goAdvMedia.GetComponent("AdvertisingPlayCtrl");
        scrMediaPT =(MediaPlayerCtrl)goScrMediaPT.GetComponent("MediaPlayerCtrl");

        goAdvMedia.SetActive(true);
        goScrMedia_left.SetActive(false);
        goScrMedia_right.SetActive(false);
        // The PT object stays active with only its renderer off, so its player component still
        // runs while its surface is not drawn.
        goScrMediaPT.SetActive(true);
        goScrMediaPT.renderer.enabled = false;
        goScrMedia_up.SetActive(false);
        goScrMedia_down.SetActive(false);

        zhezhaowu.SetActive(true);
        // Fades the overlay from 1 to 0 as the scene opens.
        zhezhaowu.GetComponent<ChangeSceneOrFunction>().GradientEffect(1.0f, 0.0f, 0.075f, 0.5f, string.Empty, string.Empty, 10.0f);

        wish_ISPlayer = false;
        wish_ZMFileName = string.Empty;
        sPlayMode = "0";
        sLoadingMovie = "0";
        bReadFile = false;
        bPlayIsOver = false;
        ObjCmL = GameObject.Find("CameraLeft");
        ObjCmR = GameObject.Find("CameraRight");
        StartCoroutine(waitAndPlayFromFile(1.5f));
    }

    /// <summary>
    /// Starts the advert after 1.6 s whatever the mode. An empty path and modes "2" and "12" load
    /// nothing, and "10" and "11" go to NetPlayMovieFun. "20" uses fWT, and every other mode, "0"
    /// and "1" included, loads a local file with the 10.965 s delay.
    /// </summary>
    public void ISPlayer() {
        StartCoroutine(waitAndPlayAdvert(1.6f));

        if (FileTextPath == string.Empty) {
        } else if (sPlayMode == "1") {
            PlayMovieFun(FileTextPath, fAdvertisingTime);
        } else if (sPlayMode == "2") {
        } else if (sPlayMode == "10") {
            NetPlayMovieFun(FileTextPath, fAdvertisingTime);
        } else if (sPlayMode == "11") {
            NetPlayMovieFun(FileTextPath, fAdvertisingTime);
        } else if (sPlayMode == "12") {
        } else if (sPlayMode == "20") {
            PlayMovieFun(FileTextPath, fWT);//---waiting time
        } else {
            PlayMovieFun(FileTextPath, fAdvertisingTime);
        }
    }

    /// <summary>
    /// Same dispatch for a path given by the caller, but without restarting the advert and with
    /// 1000 as the delay, which waitAndPlayFile turns into 1 s; mode "20" still gets fWT.
    /// </summary>
    public void ISPlayer(string FileTextPath1) {
        FileTextPath = FileTextPath1;
        float fAdvertisingTime1 = 1000;
        if (sPlayMode == "1") {
            PlayMovieFun(FileTextPath1, fAdvertisingTime1);
        } else if (sPlayMode == "2") {
        } else if (sPlayMode == "10") {
            NetPlayMovieFun(FileTextPath1, fAdvertisingTime1);
        } else if (sPlayMode == "11") {
            NetPlayMovieFun(FileTextPath1, fAdvertisingTime1);
        } else if (sPlayMode == "12") {
        } else if (sPlayMode == "20") {
            PlayMovieFun(FileTextPath1, fWT);//---waiting time
        } else {
            PlayMovieFun(FileTextPath1, fAdvertisingTime1);
        }
    }
    /// <summary>
    /// Maps 1 to "0", 2 to "1" and 3 to "3"; any other value keeps the current mode but still
    /// pushes it to both cameras and the surfaces. Mode "0" falls into the default branch of
    /// showSurfacesForMode and draws the PT surface.
    /// </summary>
    public void controlPlayModes(int iMode) {
        if (iMode == 1) {
            sPlayMode = "0";
        } else if (iMode == 2) {
            sPlayMode = "1";
        } else if (iMode == 3) {
            sPlayMode = "3";
        }
        CameraControlL = ObjCmL.GetComponent<CameraSeeControlLeft>();
        CameraControlR = ObjCmR.GetComponent<CameraSeeControlRight>();
        CameraControlL.sPlayMode = sPlayMode;
        CameraControlR.sPlayMode = sPlayMode;
        showSurfacesForMode(sPlayMode);
    }

    /// <summary>
    /// Writes info as one line, appending when the file exists and creating it otherwise.
    /// </summary>
    void CreateFile(string path, string name, string info) {
        StreamWriter sw;
        FileInfo t = new FileInfo(path + "//" + name);
        if (!t.Exists) {
            sw = t.CreateText();
        } else {
            sw = t.AppendText();
        }
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
    }
    /// <summary>
    /// Returns null only when opening fails; an existing empty file gives an empty list, and lines
    /// are kept as read, without trimming.
    /// </summary>
    System.Collections.ArrayList LoadFile(string path, string name) {
        StreamReader sr = null;
        try {
            sr = File.OpenText(path + "//" + name);
        } catch(Exception e) {
            return null;
        }
        string line;
        System.Collections.ArrayList arrlist = new System.Collections.ArrayList();
        while ((line = sr.ReadLine()) != null) {
            arrlist.Add(line);
        }
        sr.Close();
        sr.Dispose();
        return arrlist;
    }
    void DeleteFile(string path, string name) {
        File.Delete(path + "//" + name);
    }

    // Update is called once per frame
    void Update() {
        // Whenever the mode is "20", including right after waitAndPlayFromFile reads it, the frame
        // loads level 0.
        if (sPlayMode == "20") {
            Application.LoadLevel(0);
        }
        // bPlayIsOver comes from the timer thread; handling it here keeps Stop and Play on the
        // main thread, and clearing it in the same frame starts one replay per elapsed event.
        if (bPlayIsOver) {
            StopMoviePlay();
            StartCoroutine(waitAndReplayFile(fWT));
            bPlayIsOver = false;
        }
    }

    void OnGUI() {
        GUI.skin.label.fontSize = 50;
    }

    //--------------------------------Global timer
    void CreatePlayMovieTimer() {
        // Called from waitAndPlayFromFile after ISPlayer; Elapsed is hooked here, and the interval
        // is set later by PlayMovieTimer.
        sLoadingMovie = "creat";
        globalTimer = new System.Timers.Timer();
        globalTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
    }
    //--------------------------------Global timer film playeth
    void PlayMovieTimer(double intervalTime) {
        // Interval is in milliseconds, and AutoReset makes the timer fire every period until
        // stopped; a value of 0 or less leaves the interval unchanged.
        if (intervalTime > 0) {
            globalTimer.Interval = intervalTime;
            globalTimer.AutoReset = true;
            globalTimer.Enabled = true;
        }
    }
    //--------------------------------Movieit timer open or close
    void StartORStopPlayMovieTimer(bool bStartORStop) {
        // Start resets the count of the current interval, which is why waitAndReplayFile stops and
        // then starts the timer.
        if (bStartORStop == true) {
            sLoadingMovie = "qidong";
            globalTimer.Start();
        } else {
            globalTimer.Stop();
        }
    }

    /// <summary>
    /// System.Timers raises this on a pool thread, so it only sets fields, and Update acts on
    /// bPlayIsOver.
    /// </summary>
    public void OnTimedEvent(System.Object source, ElapsedEventArgs e) {
        sLoadingMovie = "DiaoYongLe";
        bPlayIsOver = true;
    }

    void StopMoviePlay() {
        scrMediaPT.Stop();
    }


    //--------------------------------Initialize the script PlayMovieFun
    void PlayMovieFun(string moviePath, float waitT) {
        moviePath = "file://" + moviePath;
        scrMediaPT.Load(moviePath);
        // Muted until waitAndPlayFile sets the volume to 0.5 after Play.
        scrMediaPT.SetVolume(0.0f);
        if (sPlayMode == "20") {
            StartCoroutine(waitAndPlayFile(waitT * 1000));
        } else {
            // Other modes pass waitT through unchanged, so callers supply it in milliseconds.
            StartCoroutine(waitAndPlayFile(waitT));
        }
    }

	
	void NetPlayMovieFun(string moviePath, float waitT) {
        // Unloads the previous media first; unlike PlayMovieFun, it adds no scheme and leaves the
        // volume as it is.
        scrMediaPT.UnLoad();
		scrMediaPT.Load(moviePath);//-------------file://rtsp:     rtspt:
		StartCoroutine(waitAndPlayFile(waitT));
	}
    //--------------------------------Play scripting PlayMovieFun
    private IEnumerator waitAndPlayFile(float waitTime) {
        // The wait is in milliseconds, for example 3000 / 1000 = 3 s for mode "20".
        yield return new WaitForSeconds(waitTime / 1000);
        showSurfacesForMode(sPlayMode);

        // Mode "20" keeps the advert running; every other mode silences and stops it before the
        // video starts.
        if (sPlayMode != "20") {
            advMedia.SetVolume(0.0f);
            advMedia.Stop();
        }

        CameraControlL = ObjCmL.GetComponent<CameraSeeControlLeft>();
        CameraControlR = ObjCmR.GetComponent<CameraSeeControlRight>();
        CameraControlL.sPlayMode = sPlayMode;
        CameraControlR.sPlayMode = sPlayMode;
		// The subtitle loader's flag is raised in the same step as Play.
		loadzimu.yinpianStart = true;
		scrMediaPT.Play();
        // Play, seek to 0, then raise the volume. The timer interval is the duration reported
        // right after Play and is used as milliseconds.
        scrMediaPT.SeekTo(0);
        scrMediaPT.SetVolume(0.5f);
        PlayMovieTimer(scrMediaPT.GetDuration());//--------------Play duration
        StartORStopPlayMovieTimer(true);//------------------------Start the timer duration
    }

    /// <summary>
    /// Runs fWT seconds after Update stopped the video; it reapplies the surfaces, restarts the
    /// timer and resumes playback without a seek.
    /// </summary>
    private IEnumerator waitAndReplayFile(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        showSurfacesForMode(sPlayMode);
        StartORStopPlayMovieTimer(false);
        StartORStopPlayMovieTimer(true);
        scrMediaPT.Play();
    }
    /// <summary>
    /// Restores the layout from Start: advert shown, video surfaces hidden, PT active but not
    /// drawn, then plays the advert.
    /// </summary>
    private IEnumerator waitAndPlayAdvert(float waitTime) {
        //open video Advertisement
        yield return new WaitForSeconds(waitTime);
        goAdvMedia.SetActive(true);
        goScrMedia_left.SetActive(false);
        goScrMedia_right.SetActive(false);
        goScrMediaPT.SetActive(true);
        goScrMediaPT.renderer.enabled = false;
        goScrMedia_up.SetActive(false);
        goScrMedia_down.SetActive(false);
        advMedia.Play();
    }
    private IEnumerator waitAndPlayFromFile(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        infoall = LoadFile("/mnt/sdcard/welreno/files", "fileText.txt");
		if (infoall == null || infoall.Count == 0) {
			FileTextPath =string.Empty;
			sPlayMode = "0";
		} else {
			// Each line overwrites FileTextPath, so the path is the last line; a last line of one
			// space becomes empty, which ISPlayer treats as no video.
			foreach (string s in infoall) {
				FileTextPath = s;
                if (FileTextPath == " ") {
                    FileTextPath = string.Empty;
                }
			}
            if (infoall[0] != null) {
                sPlayMode = infoall[0].ToString();
            }
		}


        ISPlayer();


        // For every mode except "20", the cameras get "100" until waitAndPlayFile passes the real
        // mode.
        if (sPlayMode != "20") {
            CameraControlL = ObjCmL.GetComponent<CameraSeeControlLeft>();
            CameraControlR = ObjCmR.GetComponent<CameraSeeControlRight>();
            CameraControlL.sPlayMode = "100";
            CameraControlR.sPlayMode = "100";
        }
        //-------------------------------Timer action playback is completed the video
        CreatePlayMovieTimer();
    }



    /// <summary>
    /// Only "1", "3", "10", "11" and the default case change visibility, and "2", "12" and "20"
    /// leave every object as it was. Each changing branch hides the advert and keeps the PT object
    /// active.
    /// </summary>
    private void showSurfacesForMode(string sMode) {
        if (sMode == "1") {
            goScrMedia_up.SetActive(false);
            goScrMedia_down.SetActive(false);
            goScrMedia_left.SetActive(true);
            goScrMedia_right.SetActive(true);
            goScrMediaPT.SetActive(true);
            goScrMediaPT.renderer.enabled = false;
            goAdvMedia.SetActive(false);
        } else if (sMode == "2") {
        } else if (sMode == "3"){
            goScrMedia_up.SetActive(true);
            goScrMedia_down.SetActive(true);
            goScrMedia_left.SetActive(false);
            goScrMedia_right.SetActive(false);
            goScrMediaPT.SetActive(true);
            goScrMediaPT.renderer.enabled = false;
            goAdvMedia.SetActive(false);
        } else if (sMode == "10") {
            goScrMedia_up.SetActive(false);
            goScrMedia_down.SetActive(false);
            goScrMedia_left.SetActive(false);
            goScrMedia_right.SetActive(false);
            goScrMediaPT.SetActive(true);
            goScrMediaPT.renderer.enabled = true;
            goAdvMedia.SetActive(false);
        } else if (sMode == "11") {
            goScrMedia_up.SetActive(false);
            goScrMedia_down.SetActive(false);
            goScrMedia_left.SetActive(true);
            goScrMedia_right.SetActive(true);
            goScrMediaPT.SetActive(true);
            goScrMediaPT.renderer.enabled = false;
            goAdvMedia.SetActive(false);
        } else if (sMode == "12") {
        } else if (sMode == "20") {

        } else {
            goScrMedia_up.SetActive(false);
            goScrMedia_down.SetActive(false);
            goScrMedia_left.SetActive(false);
            goScrMedia_right.SetActive(false);
            goScrMediaPT.SetActive(true);
            goScrMediaPT.renderer.enabled = true;
            goAdvMedia.SetActive(false);
        }
    }
}
