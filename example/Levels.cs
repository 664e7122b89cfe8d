// The engine's part that the scene files would do: builds the three levels from the real script classes and
// wires their inspector fields. Public, so the tests load the same scenes.
using System;
using System.Linq;
using UnityEngine;

public static class Levels
{
    public const string ModeFolder = "/mnt/sdcard/welreno/files";
    public const string ModeFile = "fileText.txt";

    /// <summary>A fresh engine with the host activity installed and the three levels registered.</summary>
    public static HostActivity Register()
    {
        // Reset clears the registered levels along with every object, so it has to run before the
        // RegisterLevel calls; registering first would leave LoadLevel with no entry to look up.
        Engine.Reset();
        HostActivity host = HostActivity.Install();
        // Each builder is run later by LoadLevel inside Engine.Build, which holds back Awake and
        // OnEnable of every behaviour added until the builder returns, so the field wiring done
        // after each Add below is in place when those messages arrive.
        Engine.RegisterLevel(0, "start", BuildStart);
        Engine.RegisterLevel(1, "cinema2", BuildCinema);
        Engine.RegisterLevel(2, "panorama", BuildPanorama);
        return host;
    }

    /// <summary>
    /// With collider set, the object becomes a gaze target: a unit BoxCollider scaled to 0.8 by 0.8
    /// by 0.01, which the engine's Raycast treats as an axis-aligned box around the world position;
    /// a target at x -2, y 1.5 under an unscaled parent at the origin covers x from -2.4 to -1.6
    /// and y from 1.1 to 1.9. A null tag keeps the default Untagged.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool collider = false, string tag = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        if (collider)
        {
            go.AddComponent<BoxCollider>();
            go.AddComponent<Renderer>();
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.01f);
        }
        return go;
    }

    static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    /// <summary>
    /// Level 0 holds a single object carrying ScenenItialize; Program steps once right after
    /// loading it.
    /// </summary>
    public static void BuildStart()
    {
        Add<ScenenItialize>(Make("ScenenItialize"));
    }

    /// <summary>
    /// The two eyes sit 0.03 either side of the rig's centre; only the right one is tagged
    /// MainCamera, so it is the one Camera.main looks for and the one Engine.MouseDown casts its
    /// ray from.
    /// </summary>
    static void Cameras(Transform parent, out Camera left, out Camera right)
    {
        GameObject l = Make("CameraLeft", parent, -0.03f);
        left = Add<Camera>(l);
        Add<CameraSeeControlLeft>(l);
        GameObject r = Make("CameraRight", parent, 0.03f, tag: "MainCamera");
        right = Add<Camera>(r);
        Add<CameraSeeControlRight>(r);
    }

    /// <summary>
    /// Each call builds a new mask object; both level builders make their own, since LoadLevel
    /// destroys every object whose root is not kept on load.
    /// </summary>
    static ChangeSceneOrFunction Mask()
    {
        ChangeSceneOrFunction mask = Add<ChangeSceneOrFunction>(Make("zhezhaowu"));
        mask.wish_Material = new Material { name = "zhezhao" };
        return mask;
    }

    /// <summary>
    /// Remote targets sit at z 5, in front of the UIRemote backdrop at z 6, so the nearest-hit
    /// raycast picks a target over the backdrop whenever the gaze crosses both.
    /// </summary>
    static GameObject Remote(string name, Transform parent, float x, float y)
    {
        return Make(name, parent, x, y, 5f, collider: true, tag: "Remote");
    }

    /// <summary>
    /// Text objects get no collider, so gaze rays pass through them to whatever target lies behind.
    /// </summary>
    static TextMesh Text(string name, Transform parent, float x = 0, float y = 0)
    {
        return Add<TextMesh>(Make(name, parent, x, y, 5f));
    }

    public static void BuildCinema()
    {
        GameObject rig = Make("OVRCameraController");
        Cameras(rig.transform, out Camera left, out Camera right);
        // Program.Look and Show find this object by the name Head; the OpenAndroidActive added
        // further down also sits here and gets the same object as wish_RemoteStartPoint.
        GameObject head = Make("Head", rig.transform);
        Add<OpenDiveSensor>(head);
        ChangeSceneOrFunction mask = Mask();
        Add<MessengerHelper>(Make("MessengerHelper"));

        // Players and their surfaces: the PT player is the one the movie plays on.
        GameObject adv = Make("AdvMedia", null, 0, 0, 8);
        // The advert, PT and surface players lie at z 8 without colliders, so the gaze never stops
        // on them; the backdrop at z 6 is the farthest thing it can hit.
        Add<Renderer>(adv);
        AdvertisingPlayCtrl advPlayer = Add<AdvertisingPlayCtrl>(adv);
        GameObject pt = Make("ScrMediaPT", null, 0, 0, 8);
        Add<Renderer>(pt);
        MediaPlayerCtrl movie = Add<MediaPlayerCtrl>(pt);
        // The order of these four names is relied on below, where indices 0 to 3 go to the left,
        // right, up and down fields of TXTFileComFun.
        GameObject[] surfaces = new[] { "ScrMedia_left", "ScrMedia_right", "ScrMedia_up", "ScrMedia_down" }
            .Select(n => { GameObject s = Make(n, null, 0, 0, 8); Add<Renderer>(s); return s; }).ToArray();

        // The backdrop and the gaze targets in front of it.
        Make("UIRemote", null, 0, 0, 6, collider: true, tag: "Remote").transform.localScale = new Vector3(20, 20, 0.01f);
        Remote("Ctrl", null, -3, 0.5f);
        // yuyin and PlayerYP take colliders but keep the Untagged tag, unlike the targets made by
        // Remote.
        GameObject yuyin = Make("yuyin", null, 3, -0.5f, 5, collider: true);
        GameObject playerYP = Make("PlayerYP", null, -3, -0.5f, 5, collider: true);

        GameObject ctrls = Make("CtrlsBtn");
        // Start and Pause share one position; Start is hidden at once, and since Raycast only sees
        // active objects, whichever of the pair is active is the one the gaze hits. mute and
        // shengyin below are paired the same way.
        GameObject start = Remote("Start", ctrls.transform, -2, 1.5f);
        GameObject pause = Remote("Pause", ctrls.transform, -2, 1.5f);
        start.SetActive(false);
        Remote("KJ", ctrls.transform, -1, 1.5f);
        Remote("KT", ctrls.transform, 1, 1.5f);
        Remote("Rebroadcast", ctrls.transform, 2, 1.5f);
        Remote("center", ctrls.transform, 3, 1.5f);
        Remote("Volume+", ctrls.transform, -2, 2.5f);
        Remote("Volume-", ctrls.transform, -1, 2.5f);
        GameObject mute = Remote("mute", ctrls.transform, 1, 2.5f);
        GameObject shengyin = Remote("shengyin", ctrls.transform, 1, 2.5f);
        shengyin.SetActive(false);
        Remote("Close", ctrls.transform, 2, 2.5f);
        Remote("Menu", ctrls.transform, 3, 2.5f);
        Remote("moshiPT", ctrls.transform, -2, 3.5f);
        Remote("moshiZuoYou3D", ctrls.transform, -1, 3.5f);
        Remote("moshiShangXia3D", ctrls.transform, 1, 3.5f);
        // The progress bar target is flattened to 0.7 by 0.2, so only a thin strip at y -1.5
        // catches the gaze; the slider and the two time texts below it have no colliders.
        Remote("UIBar", ctrls.transform, -0.65f, -1.5f).transform.localScale = new Vector3(0.7f, 0.2f, 0.01f);
        UISlider slider = Add<UISlider>(Make("Slider", ctrls.transform, -0.65f, -1.8f, 5));
        TextMesh tEnd = Text("TEnd", ctrls.transform, 0, -1.8f);
        TextMesh tIng = Text("TING", ctrls.transform, -1.2f, -1.8f);
        // Border objects carry no collider; their array order is what HandShankControl receives as
        // wish_ControlPaneBorderlUI.
        GameObject[] paneBorders = new[] { "Rebroadcast", "Pause", "center", "mute", "Volume-", "Volume+", "Menu", "Close" }
            .Select(n => Make(n + "Border", ctrls.transform)).ToArray();

        GameObject picker = Make("selectVideoUI");
        // Three film slots: i = 1, 2, 3 puts the targets at x -2, 0 and 2, each with a name text
        // half a unit below; the page-turn targets at x -3 and 3 flank them.
        for (int i = 1; i <= 3; i++)
        {
            Remote("selectVideo" + i, picker.transform, 2 * i - 4, -2.5f);
            Text("yingpianName" + i, picker.transform, 2 * i - 4, -3f);
        }
        GameObject qianFan = Remote("selectVideoQianFan", picker.transform, -3, -2.5f);
        GameObject houFan = Remote("selectVideoHouFan", picker.transform, 3, -2.5f);
        Remote("Back", picker.transform, -1, -3.5f);
        GameObject refresh = Remote("Refresh", picker.transform, 1, -3.5f);
        GameObject nullMovie = Make("NullMovie", picker.transform, 0, -1.5f, 5);
        nullMovie.SetActive(false);
        // CloseBorder is made a second time here under the picker, so two objects share that name;
        // GameObject.Find returns the first active one in creation order.
        GameObject[] pickBorders = new[] { "selectVideo1", "selectVideo2", "selectVideo3", "Back", "Refresh", "Close", "moshiPT",
            "moshiZuoYou3D", "moshiShangXia3D", "selectVideoHouFan", "selectVideoQianFan" }
            .Select(n => Make(n + "Border", picker.transform)).ToArray();
        // Deactivating the picker after its children are made hides them all, because
        // activeInHierarchy checks each parent; their targets stay out of Raycast until the picker
        // is shown.
        picker.SetActive(false);

        // Selection icons, the confirm effect, hints, the voice assistant and the subtitles.
        GameObject mr = Make("MR", null, 0, 0, 4);
        GameObject xz = Make("XZ", null, 0, 0, 4);
        Add<Renderer>(xz);
        Icons icons = Add<Icons>(xz);
        // Twenty 1-by-1 textures, named XZ0 to XZ19, fill the icon's frames.
        icons.frames = Enumerable.Range(0, 20).Select(i => (Texture)new Texture2D(1, 1) { name = "XZ" + i }).ToArray();
        GameObject lz = Make("LZ");
        lz.SetActive(false);
        GameObject lzPoint = Make("LZponit", null, 0, 0, 4);
        GameObject tishi1 = Make("tishi1", null, 0, 1, 4);
        GameObject tishi2 = Make("tishi2", null, 0, 0.5f, 4);
        TextMesh kjTishi = Text("KJtishi", null, 0, -0.5f);
        kjTishi.gameObject.SetActive(false);
        // tishi2 gets its TextMesh before tishi2Class is added, and tishi2Class is handed both
        // hint objects, including the one it sits on.
        Add<TextMesh>(tishi2);
        tishi2Class countdown = Add<tishi2Class>(tishi2);
        countdown.goTishi1 = tishi1;
        countdown.goTishi2 = tishi2;
        GameObject mm = Make("MM", null, 3, -1, 5);
        AnimationMM animationMM = Add<AnimationMM>(mm);
        // The Animation and AudioSource go on the same MM object as AnimationMM, and ten clips
        // named voice0 to voice9 fill its clip array.
        animationMM.wish_Animation = Add<Animation>(mm);
        animationMM.wish_AudioSource = Add<AudioSource>(mm);
        animationMM.wish_AudioClip = Enumerable.Range(0, 10).Select(i => new AudioClip { name = "voice" + i }).ToArray();
        // Text creates the ZiMu object with its TextMesh first, and LoadZiMuMobile.Start reads
        // that TextMesh from its own object, so the subtitle script must go on this same object.
        LoadZiMuMobile zimu = Add<LoadZiMuMobile>(Text("ZiMu", null, 0, -2).gameObject);

        TXTFileComFun player = Add<TXTFileComFun>(rig);
        player.goAdvMedia = adv;
        player.goScrMediaPT = pt;
        player.goScrMedia_left = surfaces[0];
        player.goScrMedia_right = surfaces[1];
        player.goScrMedia_up = surfaces[2];
        player.goScrMedia_down = surfaces[3];
        player.zhezhaowu = mask.gameObject;
        player.loadzimu = zimu;
        player.skin = new GUISkin();
        // LoadZiMuMobile reads the movie's path from this TXTFileComFun and the position from the
        // PT player's controller in every Update, so both links must be set before the level's
        // first step.
        zimu.wish_TXTFileComFun = player;
        zimu.wish_MediaPlayerCtrl = movie;

        OpenAndroidActive remote = Add<OpenAndroidActive>(head);
        remote.wish_RemoteStartPoint = head;
        remote.wish_R = right;
        remote.wish_L = left;
        remote.wish_MPCR = movie;
        remote.LZ = lz.transform;
        remote.wish_CtrlsBtn = ctrls;
        remote.wish_MRIcon = mr;
        remote.wish_XZIcon = xz;
        remote.wish_LZponit = lzPoint.transform;
        remote.wish_PlayBtn = start;
        remote.wish_PauseBtn = pause;
        remote.wish_MuteBtn = mute;
        remote.wish_NoMuteBtn = shengyin;
        remote.wish_IconInit = icons;
        remote.wish_AnimationMM = animationMM;
        remote.wish_TXTFileComFun = player;
        remote.zhezhaowu = mask.gameObject;
        remote.slider = slider;
        remote.TEnd = tEnd;
        remote.TING = tIng;
        remote.tishi1 = tishi1;
        remote.tishi2 = tishi2;
        remote.selectVideoUI = picker;
        remote.goPlayerYP = playerYP;
        remote.refreshUI = refresh.transform;
        remote.wangqianfan = qianFan.transform;
        remote.wanghoufan = houFan.transform;
        remote.wish_NullMovie = nullMovie;
        // The back link from the assistant to OpenAndroidActive is set before either one's Awake
        // runs, since Build delays Awake until the builder returns.
        animationMM.wish_YY = remote;

        HandShankControl pad = Add<HandShankControl>(rig);
        pad.wish_PickMovieBorderUI = pickBorders;
        pad.wish_ControlPaneBorderlUI = paneBorders;
        pad.wish_PickMovieUI = picker;
        pad.wish_ControlPaneUI = ctrls;
        pad.tishi1 = tishi1;
        pad.wish_DelayedTime = 0.3f;
        pad.wish_DelayedTime2 = 1f;
        pad.wish_TXTFileComFun = player;
        pad.wish_OpenAndroidActive = remote;
        pad.wish_KJtishi = kjTishi.gameObject;
        pad.wish_MediaPlayerCtrl = movie;
        Add<LinkHandshank>(rig).wish_LinkHandshank = remote;

        InitializationVRUnity vr = Add<InitializationVRUnity>(rig);
        vr.CameraLeft = left;
        vr.CameraRight = right;

        // The seven course objects start hidden; their array indices follow courseParts, so a name
        // added or moved there must be matched in the assignments below.
        Course course = Add<Course>(rig);
        course.wish_OpenAndroidActive = remote;
        string[] courseParts = { "One", "Two", "jiantouBOX", "Three", "jiantouRen", "Four", "CtrlCourse" };
        GameObject[] parts = courseParts.Select(n => { GameObject g = Make(n); g.SetActive(false); return g; }).ToArray();
        course.wish_One = parts[0];
        course.wish_Two = parts[1];
        course.jiantouBOX = parts[2];
        course.wish_Three = parts[3];
        course.jiantouRen = parts[4];
        course.wish_Four = parts[5];
        course.wish_CtrlCourse = parts[6];
    }

    /// <summary>
    /// The panorama level keeps only the cameras, a Head, one playing surface and a fresh mask;
    /// PanoramicVideoPlay gets the surface's MediaPlayerCtrl and the mask's object.
    /// </summary>
    public static void BuildPanorama()
    {
        GameObject rig = Make("OVRCameraController");
        Cameras(rig.transform, out Camera left, out Camera right);
        Add<OpenDiveSensor>(Make("Head", rig.transform));
        GameObject surface = Make("ScrMedia_right", null, 0, 0, 8);
        Add<Renderer>(surface);
        PanoramicVideoPlay play = Add<PanoramicVideoPlay>(Make("PanoramicVideo"));
        play.scrMedia_right = Add<MediaPlayerCtrl>(surface);
        play.zhezhaowu = Mask().gameObject;
    }
}
