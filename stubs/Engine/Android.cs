// Stand-in for the engine's bridge to the phone's Java side (written for this project from what src/ calls):
// "currentActivity" of "com.unity3d.player.UnityPlayer" is the host activity stand-in set by the host.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>The host app's activity, set by the program that embeds the engine.</summary>
        public static AndroidJavaObject CurrentActivity;

        public virtual void Call(string methodName, params object[] args) { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (T)(object)CurrentActivity;
            throw new InvalidOperationException("no static " + className + "." + fieldName);
        }
    }
}
