/*
 * Shows a 3, 2, 1 countdown on this object's TextMesh, then hides goTishi1 and goTishi2. Setting
 * the static bCutBegin starts it. Update consumes the flag and schedules CutFun every second.
 */
using UnityEngine;

public class tishi2Class : MonoBehaviour {

    /// <summary>
    /// The flag is static and shared by all instances, and the first Update to see it clears it.
    /// </summary>
    public static bool bCutBegin = false;

    public GameObject goTishi1;
    public GameObject goTishi2;
    private TextMesh tmTishi1;
    private TextMesh tmTishi2;
   
    private int iTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (bCutBegin)
        {
            iTime = 0;
            bCutBegin = false;
            tmTishi2 = (TextMesh)GetComponent(typeof(TextMesh));
            tmTishi2.text = "3";
            // The guard stops a second schedule; a restart mid-count only resets iTime back to 0.
            if (!IsInvoking("CutFun"))
                InvokeRepeating("CutFun", 1, 1);

        }
    }

    void CutFun()
    {
        iTime++;
        // Ticks after 1, 2 and 3 seconds show "2", then "1", then hide both objects and stop
        // repeating.
        if (iTime == 1)
        {
            tmTishi2.text = "2";
        }
        else if (iTime == 2)
        {
            tmTishi2.text = "1";
        }else if(iTime == 3)
        {
            goTishi1.SetActive(false);
            goTishi2.SetActive(false);
            CancelInvoke("CutFun");
        }
    } 
}
