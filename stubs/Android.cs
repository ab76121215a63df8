// Stand-in for Unity's Java bridge and the app's Java activity (ads, messages, the orientation
// sensor). UnityPlayer.currentActivity is the activity: each Call is logged, and getOrientation
// returns the sensor's reading, which the host sets.
using UnityEngine;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>The orientation sensor's reading, set by the host.</summary>
        public static float[] orientation = new float[3];

        public void Call(string methodName, params object[] args) => Engine.Log("Activity " + methodName);

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getOrientation")
                return (T)(object)orientation.Clone();
            Engine.Log("Activity " + methodName);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new AndroidJavaObject();
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName) =>
            className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? (T)(object)activity : default(T);
    }
}
