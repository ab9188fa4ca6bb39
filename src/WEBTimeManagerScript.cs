using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// The current time for the timers. The web time server is not here, so it is the machine's clock.
/// </summary>
public class WEBTimeManagerScript : MonoBehaviour
{
    public static string CurrentTime
    {
        get { return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture); }
    }
}
