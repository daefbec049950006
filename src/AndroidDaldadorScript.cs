/*
 * Holds an Android Java bridge object for a native plugin and can hand that object Unity's current
 * activity.
 */
using UnityEngine;

public class AndroidDaldadorScript : MonoBehaviour
{
    private bool result;
    private AndroidJavaObject javaObj;

    private void Start()
    {
    }

    private AndroidJavaObject GetJavaObject()
    {
        return null;
    }

    private void SetActivityInNativePlugin()
    {
        // Reads the static currentActivity of com.unity3d.player.UnityPlayer and passes it to the
        // plugin's setActivity method.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        this.GetJavaObject().Call("setActivity", currentActivity);
    }

    private void ShowTargetInfo()
    {
    }
}
