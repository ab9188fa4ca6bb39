using UnityEngine;

/// <summary>
/// Stand-in for the WeChat sign-in, which is not here: signed out (token "00000") until a host
/// that signs in sets these.
/// </summary>
public class WXMenagerScript : MonoBehaviour
{
    public static string WXToken = "00000";
    public static int WXHasWithdrawal = 0;
    public static string WXName;
    public static Texture WXIcon;
}
