using UnityEngine;
using System.Collections;
using System;
using System.IO;

/// <summary>
/// Routes by the first line of the mode file: "20" loads level 2, anything else level 1. A missing
/// or empty file counts as mode "0".
/// </summary>
public class ScenenItialize : MonoBehaviour {
    //--------------------------------console script variable
    private System.Collections.ArrayList infoall;
    [HideInInspector]
    public string FileTextPath;
    [HideInInspector]
    public string sPlayMode;
    [HideInInspector]
    public string isSelectMovie;

    // Use this for initialization
    void Start() {

    }

    void Update() {

        // The level load takes effect after this frame, so the file is read on the first Update
        // and the scene is then replaced.
        infoall = LoadFile("/mnt/sdcard/welreno/files", "fileText.txt");
        sPlayMode = infoall == null || infoall.Count == 0 ? "0" : infoall[0].ToString();

        if (sPlayMode == "20") {
            Application.LoadLevel(2);
        } else {
            Application.LoadLevel(1);
        }
    }
    void OnGUI() {

    }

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
}
