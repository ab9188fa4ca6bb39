using UnityEngine;

/// <summary>
/// Stand-in for the game server's client and the Android activity: neither the server nor the
/// device is here.
/// </summary>
public class HttpTool
{
    public static HttpTool httpTool = new HttpTool();

    public void GetPassportNow()
    {
        Debug.Log("HttpTool: passport refresh for " + WXMenagerScript.WXToken + " (no game server here)");
    }

    public static AndroidJavaObject GetActivity()
    {
        return new AndroidJavaObject("android.app.Activity");
    }
}
