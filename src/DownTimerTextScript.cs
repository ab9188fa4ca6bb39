/*
 * Each frame, Update measures the seconds between the web clock and StartDownTimer. While that is
 * under MaxMinute minutes, it shows an mm:ss countdown and keeps the Buttons under the parent
 * disabled. After that, it re-enables them, hides this object and calls actionTime. StartDownTimer
 * must hold a parsable time before the first Update, because GetElapsedSeconds reads it there.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// Counts down from StartDownTimer over MaxMinute minutes, locking the parent's button until the
/// time is up.
/// </summary>
public class DownTimerTextScript : MonoBehaviour {
    public Text showDownText;
    public GameObject textBG;
    int maxMinute;
    private void Start()
    {
        showDownText = transform.Find("Text").GetComponent<Text>();
        textBG = transform.gameObject;
    }
    private void Update()
    {
        var elapsed = GetElapsedSeconds();
       

        // With MaxMinute left at 0 this is never true, so the button unlocks and actionTime runs
        // on the first frame.
        if (elapsed < MaxMinute * 60)
        {
            Debug.Log(MaxMinute * 60);
            textBG.SetActive(true);
            // Minutes always count down from 59, whatever MaxMinute is. For example, elapsed 125
            // gives 59 - 2 = 57 and 59 - 5 = 54, shown as "57:54".
            var minute = 59 - elapsed / 60;
            var second = 59 - elapsed % 60;
            if (second >= 10)
            {
                if (minute >= 10)
                {
                    showDownText.text = minute + ":" + second;

                }
                else
                {
                    showDownText.text = "0" + minute + ":" + second;
                }
                  
               
            }
            else
            {
                if (minute < 10)
                {
                    showDownText.text = "0" + minute + ":" + "0" + second;

                }
                else
                {
                    showDownText.text = minute + ":" + "0" + second;

                }


            }
            // Only a countdown whose MaxMinute is exactly 60 gets the suffix after the time.
            if (maxMinute==60)
            {
                showDownText.text = showDownText.text + "后领取奖励";

            }
            // The Buttons are disabled again on every frame that the countdown is still running.
            MyToolsScript.Instance.UISetEnable(typeof(Button), false, new Transform[] {
                    transform.parent
                });
        }
        else
        {
            MyToolsScript.Instance.UISetEnable(typeof(Button), true, new Transform[] {
                    transform.parent
                });
            // textBG is this object, so deactivating it stops Update, and actionTime fires once
            // per activation rather than every frame.
            textBG.SetActive(false);
            actionTime();

        }




    }
    /// <summary>
    /// Whole days come from the calendar dates, and the time-of-day fields are subtracted
    /// separately, so negative parts cancel across midnight: saved 23:59:50 and current 00:00:10
    /// the next day give 86400 - 82800 - 3540 - 40 = 20.
    /// </summary>
    int GetElapsedSeconds()
    {
        string curtime = WEBTimeManagerScript.CurrentTime;

        string saveTime = startDownTimer;


        int[] current = SplitTime(curtime);


        int[] saved = SplitTime(saveTime);


        int days = (new DateTime(current[0], current[1], current[2]) - new DateTime(saved[0], saved[1], saved[2])).Days;
        int hours = current[3] - saved[3];
        int minutes = current[4] - saved[4];
        int seconds = current[5] - saved[5];

        return days * 24 * 3600 + hours * 60 * 60 + minutes * 60 + seconds;
    }

    /// <summary>
    /// Splits on '/', space and ':' into integers; callers read indexes 0 to 5 as year, month, day,
    /// hour, minute and second.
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
    public int MaxMinute
    {
        get
        {
            return maxMinute;
        }

        set
        {
            maxMinute = value;
        }
    }

    public System.Action actionTime;

    private string startDownTimer;

    public string StartDownTimer
    {
        get
        {
            return startDownTimer;
        }

        set
        {
            startDownTimer = value;
        }
    }
}
