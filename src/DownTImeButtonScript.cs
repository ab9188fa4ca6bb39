using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// Shows a countdown on a task's reward button and keeps the button locked until the timer saved
/// under "ButtonTimerTask" has run for maxMinute minutes.
/// </summary>
public class DownTImeButtonScript : MonoBehaviour {
    Text showDownText;
    GameObject textBG;
    int maxMinute = 2;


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
                var elapsed = Math.Min(GetElapsedSeconds(), maxMinute * 60 - 1);

                if (elapsed <= maxMinute * 60)
                {
                    textBG.SetActive(true);
                    // The display counts down from 1:59 to 0:00 over 120 seconds. For example,
                    // elapsed 75 gives minute 0 and 59 - 15 = 44, shown as "00 : 44".
                    var minute = 1 - elapsed / 60;
                    var second = 59 - elapsed % 60;
                    if (second >= 10)
                    {
                        showDownText.text = "0" + minute + " : " + second;
                    }
                    else
                    {
                        showDownText.text = "0" + minute + " : " + "0" + second;
                    }
                    MyToolsScript.Instance.UISetEnable(typeof(Button), false, new Transform[] {
                    transform.parent
                });
                    // At 0:00 the button is unlocked and the key is deleted, so later frames skip
                    // the whole block until a new start time is saved.
                    if (minute == 0 && second == 0)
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
    int GetElapsedSeconds()
    {
        string curtime = WEBTimeManagerScript.CurrentTime;

        string saveTime = PlayerPrefs.GetString("ButtonTimerTask");


        int[] current = SplitTime(curtime);


        int[] saved = SplitTime(saveTime);


        int days = (new DateTime(current[0], current[1], current[2]) - new DateTime(saved[0], saved[1], saved[2])).Days;
        int hours = current[3] - saved[3];
        int minutes = current[4] - saved[4];
        int seconds = current[5] - saved[5];

        return days * 24 * 3600 + hours * 60 * 60 + minutes * 60 + seconds;
    }

    /// <summary>
    /// Splits on '/', space and ':'. The string must hold six numeric fields in the order year,
    /// month, day, hour, minute, second, because the callers read indexes 0 to 5. int.Parse throws
    /// on any non-numeric piece.
    /// </summary>
    public int[] SplitTime(string _str)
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
