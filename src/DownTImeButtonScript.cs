using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// Shows a countdown on a task's reward button and keeps the button locked until the timer saved
/// under "ButtonTimerTask" has run for maxMintue minutes.
/// </summary>
public class DownTImeButtonScript : MonoBehaviour {
    Text showDownText;
    GameObject textBG;
    int maxMintue = 2;


    void Start () {
        showDownText = transform.Find("DownTimeBGImage/Text").GetComponent<Text>();
        textBG = transform.Find("DownTimeBGImage").gameObject;
        StartCoroutine("DownTimeShowButton");

    }

    IEnumerator DownTimeShowButton()
    {
        // This runs every frame for the life of the component. It only acts while the saved key
        // exists and the task three levels up has tasktype 4.
        while (true)
        {
            if (PlayerPrefs.HasKey("ButtonTimerTask")
                && StaticData.Ins.DailytaskDataAutoData[transform.parent.parent.parent.GetComponent<TaskIDScript>().ID].tasktype==4)
            {
                // Time past the end, as after a pause, counts as the last second, so 0:00 still
                // unlocks the button.
                var nowtime = Math.Min(WeatherSetSingin(), maxMintue * 60 - 1);

                if (nowtime <= maxMintue * 60)
                {
                    textBG.SetActive(true);
                    // The display counts down from 1:59 to 0:00 over 120 seconds. For example,
                    // nowtime 75 gives hour 0 and 59 - 15 = 44, shown as "00 : 44".
                    var hour = 1 - nowtime / 60;
                    var miuteSecond = 59 - nowtime % 60;
                    if (miuteSecond >= 10)
                    {
                        showDownText.text = "0" + hour + " : " + miuteSecond;
                    }
                    else
                    {
                        showDownText.text = "0" + hour + " : " + "0" + miuteSecond;
                    }
                    MyToolsScript.Instance.UISetEnable(typeof(Button), false, new Transform[] {
                    transform.parent
                });
                    // At 0:00 the button is unlocked and the key is deleted, so later frames skip
                    // the whole block until a new start time is saved.
                    if (hour == 0 && miuteSecond == 0)
                    {
                        MyToolsScript.Instance.UISetEnable(typeof(Button), true, new Transform[] {
                    transform.parent
                });
                        PlayerPrefs.DeleteKey("ButtonTimerTask");
                        textBG.SetActive(false);
                    }


                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Returns the seconds elapsed since the saved start time, counting days by the calendar.
    /// </summary>
    int WeatherSetSingin()
    {
        string curtime = WEBTimeManagerScript.CurrentTime;

        string saveTime = PlayerPrefs.GetString("ButtonTimerTask");


        int[] NowCurrentTime = GetTimeSqite(curtime);


        int[] NowloginTime = GetTimeSqite(saveTime);


        int Rday = (new DateTime(NowCurrentTime[0], NowCurrentTime[1], NowCurrentTime[2]) - new DateTime(NowloginTime[0], NowloginTime[1], NowloginTime[2])).Days;
        int Rhours = NowCurrentTime[3] - NowloginTime[3];
        int Rminis = NowCurrentTime[4] - NowloginTime[4];
        int Rsecond = NowCurrentTime[5] - NowloginTime[5];

        var totalSecond = Rday * 24 * 3600 + Rhours * 60 * 60 + Rminis * 60 + Rsecond;
        return totalSecond;
    }

    /// <summary>
    /// Splits on '/', space and ':'. The string must hold six numeric fields in the order year,
    /// month, day, hour, minute, second, because the callers read indexes 0 to 5. int.Parse throws
    /// on any non-numeric piece.
    /// </summary>
    public int[] GetTimeSqite(string _str)
    {
        string pattern = @"[/]|[ ]|[:]";

        string[] strs = System.Text.RegularExpressions.Regex.Split(_str, pattern);
        int[] _timeArray = new int[strs.Length];

        for (int i = 0; i < strs.Length; ++i)
        {
            _timeArray[i] = int.Parse(strs[i]);
        }
        return _timeArray;
    }
}
