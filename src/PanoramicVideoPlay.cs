/*
 * Plays one video named in a text file on external storage and hands control back to the Android
 * activity on request. Start caches the activity. After 1.5 s, waitAndPlayFromFile reads the file,
 * and for mode "20" PlayMovieFun loads the last line, muted, into scrMedia_right. waitAndPlayFile
 * then resets the texture scale, gives the mode to both camera controllers and plays at volume
 * 0.5. A back button, shown for 5 s after a touch, and the Escape key both call the activity's
 * StartActivity1 with "showBack". Both then reread the file 0.9 s later through waitAndReadFile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Timers;

public class PanoramicVideoPlay : MonoBehaviour {
    #region variable
    //--------------------------------console script variable
    private System.Collections.ArrayList infoall;
    /// <summary>
    /// The player this script loads, plays and rescales; every playback call in this class goes
    /// through it.
    /// </summary>
    public MediaPlayerCtrl scrMedia_right;
    public string FileTextPath;
    [HideInInspector]
    public string sPlayMode;
    [HideInInspector]
    public string isSelectMovie;
    [HideInInspector]
    public bool bReadFile;

    private string sLoadingMovie;
    private bool bPlayIsOver;
    private float sizeX = 1.0f;
    private float sizeY = 1.0f;

    //--------------------------------camera controller script variable
    private CameraSeeControlLeft CameraControlL;
    private CameraSeeControlRight CameraControlR;
    //------------------------------------mediaController script variable
    private System.Timers.Timer globalTimer;
    //--------------------------------------GameOject
    private GameObject ObjCmL, ObjCmR;

    //--------------------------------------whether display back button
    private float lastTime;
    private bool ShowButton;
    public GameObject zhezhaowu;

    /// <summary>
    /// Cached in Start for the Escape key path; the back button fetches the activity again on each
    /// click.
    /// </summary>
    private AndroidJavaObject m_activity;
    #endregion

    // Use this for initialization
    
    private static float fWT = 5.0f;
    
    /// <summary>
    /// Modes and flags are reset and the camera objects are found by name before the file read is
    /// scheduled 1.5 s later.
    /// </summary>
    void Start() {
        sPlayMode = "0";
        sLoadingMovie = "0";
        bReadFile = false;
        bPlayIsOver = false;
        ShowButton = false;
        ObjCmL = GameObject.Find("CameraLeft");
        ObjCmR = GameObject.Find("CameraRight");

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        StartCoroutine(waitAndPlayFromFile(1.5f));
    }

    /// <summary>
    /// The file is read only after waitTime seconds. A missing or empty file leaves the path empty
    /// and the mode "0". Any mode other than "20" loads nothing here.
    /// </summary>
    private IEnumerator waitAndPlayFromFile(float waitTime) {
        
        yield return new WaitForSeconds(waitTime);
        infoall =LoadFile("/mnt/sdcard/welreno/files", "fileText.txt");
        if (infoall == null || infoall.Count == 0) {
            FileTextPath =string.Empty;
            sPlayMode = "0";
        } else {
            // Each line overwrites FileTextPath, so the path is the last line while the mode is
            // the first; a one-line file makes both the same value.
            foreach (string s in infoall) {
                FileTextPath = s;
                
            }
            sPlayMode = infoall[0].ToString();
            if (sPlayMode == "20") {
                PlayMovieFun(FileTextPath, fWT);
            }
        }
    }
    
    System.Collections.ArrayList LoadFile(string path, string name) {
        StreamReader sr = null;
        try {
            sr = File.OpenText(path + "//" + name);
        } catch(System.Exception e) {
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
    

    //--------------------------------Initialize the script PlayMovieFun
    void PlayMovieFun(string moviePath, float waitT) {
        moviePath = "file://" + moviePath;
        scrMedia_right.Load(moviePath);
        // Muted while loading; waitAndPlayFile raises the volume to 0.5 after Play.
        scrMedia_right.SetVolume(0.0f);
        if (sPlayMode == "20") {
            StartCoroutine(waitAndPlayFile(waitT));
        }
    }

    //--------------------------------Play scripting PlayMovieFun
    private IEnumerator waitAndPlayFile(float waitTime) {
        // The delay is read as milliseconds: fWT 5.0 gives 5 / 1000 = 0.005 s.
        yield return new WaitForSeconds(waitTime / 1000);
        if (sPlayMode == "20") {
            sizeX = 1.0f;
            sizeY = 1.0f;
            Vector2 size = new Vector2(sizeX, sizeY);
            // A 1 x 1 scale shows the whole texture once, undoing any earlier tiling.
            scrMedia_right.renderer.material.SetTextureScale("_MainTex", size);
        }
        // The camera components are looked up on every play and given the same mode as the player.
        CameraControlL = ObjCmL.GetComponent<CameraSeeControlLeft>();
        CameraControlR = ObjCmR.GetComponent<CameraSeeControlRight>();
        CameraControlL.sPlayMode = sPlayMode;
        CameraControlR.sPlayMode = sPlayMode;
        scrMedia_right.Play();
        // Play comes before SeekTo(0), and the volume is raised from 0 only after both.
        scrMedia_right.SeekTo(0);
        scrMedia_right.SetVolume(0.5f);
    }

    //--------------------------------Global timer film playeth
    void PlayMovieTimer(double intervalTime) {
        if (intervalTime > 0) {
            globalTimer.Interval = intervalTime;
            globalTimer.AutoReset = true;
            globalTimer.Enabled = true;
        }
    }

    //--------------------------------Movieit timer open or close
    void StartORStopPlayMovieTimer(bool bStartORStop) {
        if (bStartORStop == true) {
            sLoadingMovie = "qidong";
            globalTimer.Start();
        } else {
            globalTimer.Stop();
        }
    }

    void OnGUI() {
        if (ShowButton) {
            if (GUI.Button(new Rect(30, 30, 250, 110), "返回")) {

                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // The overlay is activated, and fades from 0 to 1 and then from 1 to 0 are
                // requested around the call into the activity, all within the same click.
                zhezhaowu.SetActive(true);
                zhezhaowu.GetComponent<ChangeSceneOrFunction>().GradientEffect(0.0f, 1.0f, 0.075f, 0.5f, string.Empty, string.Empty, 10.0f);
                jo.Call("StartActivity1", "showBack");
                zhezhaowu.GetComponent<ChangeSceneOrFunction>().GradientEffect(1.0f, 0.0f, 0.075f, 0.5f, string.Empty, string.Empty, 10.0f);

                // The mode file is reread 0.9 s after the activity call.
                StartCoroutine(waitAndReadFile(0.9f));
            }
        }
    }

    /// <summary>
    /// The file's lines are the mode first, then the selection flag. A flag of "1" reloads level 0;
    /// a missing file, or one of fewer than two lines, changes nothing.
    /// </summary>
    private IEnumerator waitAndReadFile(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        infoall = LoadFile("/mnt/sdcard/welreno/files", "fileText.txt");
        if (infoall == null || infoall.Count < 2) yield break;
        sPlayMode = infoall[0].ToString();
        isSelectMovie = infoall[1].ToString();
        if (isSelectMovie == "1") {
            Application.LoadLevel(0);
        }
    }

    // Update is called once per frame
    void Update() {
        // Any touch refreshes lastTime, and the button hides once 5 s pass without one.
        if (Input.touchCount > 0) {
            lastTime = Time.time;
            ShowButton = true;
        }

        if (Time.time - lastTime > 5) {
            ShowButton = false;
        }
        // Escape takes the same route as the button but without the overlay fades, using the
        // cached activity.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            m_activity.Call("StartActivity1", "showBack");
            StartCoroutine(waitAndReadFile(0.9f));
        }
    }
}
