using UnityEngine;

/// <summary>
/// Bridge to the Android activity; for example "chaping" asks the Java side for an interstitial ad.
/// </summary>
public class CallAndroidUtil
{
    static CallAndroidUtil instance;

    public static CallAndroidUtil GetInstance
    {
        get
        {
            if (instance == null)
            {
                instance = new CallAndroidUtil();
            }
            return instance;
        }
    }

    public void CallAndroid(string methodName)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call(methodName);
    }
}
