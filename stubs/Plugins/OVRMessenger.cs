// Stand-in for the headset SDK's OVRMessenger: a listener table and its Cleanup (written for this project from what src/ calls).
using System.Collections.Generic;

public static class OVRMessenger
{
    public static Dictionary<string, System.Delegate> eventTable = new Dictionary<string, System.Delegate>();

    public static void Cleanup() { eventTable.Clear(); }
}
