/*
 * Exposes four constant award values and an integer count persisted in PlayerPrefs, extending
 * WEBTimeManagerScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnLineTimeManagerScript : WEBTimeManagerScript
{
    public const int OneOnLineAward = 30;
    public const int TwoOnLineAward = 30;
    public const int ThreeOnLineAward = 35;
    public const int FourOnLineAward = 40;
    public static int OnLineGetAwardCount
    {
        get
        {
            // A missing key is first stored as 0, so a fresh install reads 0 and the key exists
            // afterwards.
            if(!PlayerPrefs.HasKey("OnLineGetAwardCount"))
            {
                PlayerPrefs.SetInt("OnLineGetAwardCount", 0);
            }
            return PlayerPrefs.GetInt("OnLineGetAwardCount");
        }
        set
        {
            PlayerPrefs.SetInt("OnLineGetAwardCount", value);
        }
    }
}
