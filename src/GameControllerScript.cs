using UnityEngine;
using System;

/// <summary>
/// The game scene's controller: the level and red-packet total kept in PlayerPrefs, the shot's
/// state, and the counters of the ad kinds.
/// </summary>
public class GameControllerScript : MonoBehaviour
{
    public static GameControllerScript Instance;

    //红包提现弹出次数
    public static int CreatRedPackageGetMoneyCount;

    //各类广告的计时（秒）
    public static int _splash;
    public static int _expressFeed;
    public static int _fullScreen;
    public static int _expressReward;
    public static int _wxLogin;

    /// <summary>
    /// 广告关闭后 重新开始计时
    /// </summary>
    public static Action<KaiPingEnum> VideoTimer_Action;

    //球是否运动
    public bool FootBallMove;
    //连续完美射门次数
    public int attackPerfect;
    //完美射门金币加成
    public float upGolde;

    // The time of the feed-ad counter's last whole second; below 0 while it is not counting.
    private float expressFeedSecondTime = -1;

    public int LevelNum
    {
        get
        {
            return PlayerPrefs.GetInt("LevelNum", 1);
        }
        set
        {
            PlayerPrefs.SetInt("LevelNum", value);
        }
    }

    /// <summary>
    /// 累计红包金额，单位为万分之一元
    /// </summary>
    public int RedPackageNum
    {
        get
        {
            return PlayerPrefs.GetInt("RedPackgeNum", 0);
        }
        set
        {
            PlayerPrefs.SetInt("RedPackgeNum", value);
        }
    }

    void Awake()
    {
        Instance = this;
        VideoTimer_Action = (kind) =>
        {
            if (kind == KaiPingEnum.expressFeed)
            {
                _expressFeed = 0;
                expressFeedSecondTime = Time.time;
            }
        };
    }

    void Update()
    {
        if (expressFeedSecondTime >= 0 && Time.time - expressFeedSecondTime >= 1)
        {
            _expressFeed += 1;
            expressFeedSecondTime += 1;
        }
    }
}
