using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// Counts down from StartDownTimer over MaxMintue minutes, locking the parent's button until the
/// time is up.
/// </summary>
public class DownTimerTextScript : MonoBehaviour {
    public Text showDownText;
    public GameObject textBG;
    int maxMintue;
    private void Start()
    {
        showDownText = transform.Find("Text").GetComponent<Text>();
        textBG = transform.gameObject;
    }
    private void Update()
    {
        var nowtime = WeatherSetSingin();
       

        // With MaxMintue left at 0 this is never true, so the button unlocks and actionTime runs
        // on the first frame.
        if (nowtime < MaxMintue * 60)
        {
            Debug.Log(MaxMintue * 60);
            textBG.SetActive(true);
            // Minutes always count down from 59, whatever MaxMintue is. For example, nowtime 125
            // gives 59 - 2 = 57 and 59 - 5 = 54, shown as "57:54".
            var hour = 59 - nowtime / 60;
            var miuteSecond = 59 - nowtime % 60;
            if (miuteSecond >= 10)
            {
                if (hour >= 10)
                {
                    showDownText.text = hour + ":" + miuteSecond;

                }
                else
                {
                    showDownText.text = "0" + hour + ":" + miuteSecond;
                }
                  
               
            }
            else
            {
                if (hour < 10)
                {
                    showDownText.text = "0" + hour + ":" + "0" + miuteSecond;

                }
                else
                {
                    showDownText.text = hour + ":" + "0" + miuteSecond;

                }


            }
            // The "reward after" suffix is added only for a 60-minute timer.
            if (maxMintue==60)
            {
                showDownText.text = showDownText.text + "后领取奖励";

            }
            MyToolsScript.Instance.UISetEnable(typeof(Button), false, new Transform[] {
                    transform.parent
                });
        }
        else
        {
            MyToolsScript.Instance.UISetEnable(typeof(Button), true, new Transform[] {
                    transform.parent
                });
            // textBG is this object, so hiding it stops Update. This way actionTime runs once, not
            // every frame.
            textBG.SetActive(false);
            actionTime();

        }




    }
    int WeatherSetSingin()
    {
        string curtime = WEBTimeManagerScript.CurrentTime;

        // StartDownTimer has to be set, in the same slash, space and colon format, before the
        // first Update.
        string saveTime = startDownTimer;


        int[] NowCurrentTime = GetTimeSqiteNow(curtime);


        int[] NowloginTime = GetTimeSqiteNow(saveTime);


        int Rday = (new DateTime(NowCurrentTime[0], NowCurrentTime[1], NowCurrentTime[2]) - new DateTime(NowloginTime[0], NowloginTime[1], NowloginTime[2])).Days;
        int Rhours = NowCurrentTime[3] - NowloginTime[3];
        int Rminis = NowCurrentTime[4] - NowloginTime[4];
        int Rsecond = NowCurrentTime[5] - NowloginTime[5];

        var totalSecond = Rday * 24 * 3600 + Rhours * 60 * 60 + Rminis * 60 + Rsecond;
        return totalSecond;
    }

    public int[] GetTimeSqiteNow(string _str)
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
    public int MaxMintue
    {
        get
        {
            return maxMintue;
        }

        set
        {
            maxMintue = value;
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
