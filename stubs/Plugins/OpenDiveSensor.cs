// Stand-in for the head-tracking plug-in's OpenDiveSensor: only the view re-centre flag (written for this project from what src/ calls).
using UnityEngine;

public class OpenDiveSensor : MonoBehaviour
{
    public static bool StartPerspectiveReduction;

    private void Update()
    {
        if (!StartPerspectiveReduction) return;
        transform.rotation = Quaternion.identity;
        StartPerspectiveReduction = false;
    }
}
