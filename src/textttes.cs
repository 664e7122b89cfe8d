/*
 * Draws an IMGUI button that shows stringToEdit. Clicking it calls funMobileModel on the current
 * Android activity through UnityPlayer. MobileModel stores a new string for the label.
 */
using UnityEngine;

public class textttes : MonoBehaviour
{
    private string stringToEdit = "mayemeiyou";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        if (GUILayout.Button("A:" + stringToEdit, GUILayout.Width(280), GUILayout.Height(100)))
        {
            AndroidJavaClass m_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject m_obj = m_class.GetStatic<AndroidJavaObject>("currentActivity");

            m_obj.Call("funMobileModel");
        }
    }

    /// <summary>
    /// OnGUI rebuilds the label from stringToEdit on every pass, so the new text appears on the
    /// next repaint.
    /// </summary>
    void MobileModel(string str)
    {
        stringToEdit = str;
    }
}
