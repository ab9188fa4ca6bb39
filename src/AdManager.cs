/*
 * Rotates rewarded-video requests across four ad networks. Each network is wrapped in a Number
 * that holds a show target, a time window in seconds and a show count stored in AdModel. CurrAd
 * picks priority[currPriority], and LoadRewardAd and SelectAd dispatch to that network's
 * controller by its name string. After a reward, GetReward counts the show and calls CutRule,
 * which either keeps the current network with a sliding time window or moves on through NextAd.
 * NextAd wraps the index and loads again. Count and index changes are written back through Save,
 * so progress survives restarts.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Globalization;
using System.Linq;
using Random = UnityEngine.Random;

// 必现创建
public class Number
{
    /// <summary>
    /// Number of shows of this network before CutRule may switch away. A value of 0 makes
    /// LoadRewardAd skip the network.
    /// </summary>
    public int targetNum;

    string name;
    public int id;

    /// <summary>
    /// Reads and writes the AdModel counter chosen by name, so two Number objects with the same
    /// name share one count. An unknown name reads -1 and ignores writes. Each write saves AdModel
    /// at once.
    /// </summary>
    public int currNum
    {
        get
        {
            switch (name)
            {
                case "CsjNumber":
                    return UnityDoDesSingle<AdManager>.Get.AdModel.csjNum;
                case "YlbNumber":
                    return UnityDoDesSingle<AdManager>.Get.AdModel.ylbNum;
                case "YlhNumber":
                    return UnityDoDesSingle<AdManager>.Get.AdModel.ylhNum;
                case "KsNumber":
                    return UnityDoDesSingle<AdManager>.Get.AdModel.ksNum;
                default:
                    return -1;
            }
        }
        set
        {
            switch (name)
            {
                case "CsjNumber":
                    UnityDoDesSingle<AdManager>.Get.AdModel.csjNum = value;
                    break;
                case "YlbNumber":
                    UnityDoDesSingle<AdManager>.Get.AdModel.ylbNum = value;
                    break;
                case "YlhNumber":
                    UnityDoDesSingle<AdManager>.Get.AdModel.ylhNum = value;
                    break;
                case "KsNumber":
                    UnityDoDesSingle<AdManager>.Get.AdModel.ksNum = value;
                    break;
                default:
                    break;
            }
            UnityDoDesSingle<AdManager>.Get.Save();
        }
    }

    /// <summary>
    /// Length in seconds of the window that CutRule compares against the oldest recorded show time.
    /// </summary>
    public int maxTime = 3600;
    /// <summary>
    /// 广告顺序
    /// TargetName，targetNum,level
    /// </summary>
    public Number(int targetNum, string name, int _id)
    {
        this.targetNum = targetNum;
        this.name = name;
        id = _id;
    }

    public override string ToString()
    {
        return name;
    }

}

public class AdManager : UnityDoDesSingle<AdManager>
{
    /// <summary>
    /// 展示优先级
    /// </summary>
    private Number[] priority;

    /// <summary>
    /// The id given here is the key that GetNumber and SetRank use to find each network.
    /// </summary>
    public Number csjNumber = new Number(1, "CsjNumber", 1);
    public Number ylbNumber = new Number(1, "YlbNumber", 2);
    public Number ylhNumber = new Number(1, "YlhNumber", 3);
    public Number ksNumber = new Number(1, "KsNumber", 4);

    private bool isresidue = false;

    /// <summary>
    /// Index into priority, kept in AdModel so the current network survives restarts. It must stay
    /// between 0 and 3, or CurrAd indexes outside the array.
    /// </summary>
    private int currPriority
    {
        get { return AdModel.currPriority; }
        set {
            AdModel.currPriority = value;
            Save();
        }
    }


    private AdModel adModel;
    /// <summary>
    /// Loaded through JsonTool.Read on first access and then cached. Save writes this same object
    /// back.
    /// </summary>
    public AdModel AdModel
    {
        get
        {
            if (adModel == null)
            {
                adModel = JsonTool.Read<AdModel>();
            }
            return adModel;
        }
    }

    public Number CsjNumber
    {
        get
        {
            return csjNumber;
        }

        set
        {
            csjNumber = value;
        }
    }

    public Number YlbNumber
    {
        get
        {
            return ylbNumber;
        }

        set
        {
            ylbNumber = value;
        }
    }

    public Number YlhNumber
    {
        get
        {
            return ylhNumber;
        }

        set
        {
            ylhNumber = value;
        }
    }

    public Number KsNumber
    {
        get { return ksNumber;
        }

        set
        {
            ksNumber = value;
        }
    }


    /// <summary>
    /// Builds priority in the default Csj, Ylb, Ylh, Ks order on first use, then returns the entry
    /// at currPriority.
    /// </summary>
    Number CurrAd
    {
        get
        {
            if (priority == null)
                priority = new Number[] { csjNumber, ylbNumber, ylhNumber, ksNumber };
            return priority[currPriority];
        }
    }

    /// <summary>
    /// Maps the ids set in the field initializers (1 to 4) back to their Number. Any other id gives
    /// null.
    /// </summary>
    Number GetNumber(int id)
    {
        switch (id)
        {
            case 1:
                return csjNumber;
            case 2:
                return ylbNumber;
            case 3:
                return ylhNumber;
            case 4:
                return ksNumber;
            default:
                return null;
        }
    }

    /// <summary>
    /// 设置优先级
    /// </summary>
    public void SetRank(int CsjIndex,int YlbIndex,int YlhIndex,int KsIndex)
    {
        // Called only for the getter's side effect: it creates priority if it is still null, so
        // the loop below has an array to fill.
        CurrAd.ToString();
        List<AdRank> list = new List<AdRank>();
        list.Add(new AdRank { index = CsjIndex, id = 1 });
        list.Add(new AdRank { index = YlbIndex, id = 2 });
        list.Add(new AdRank { index = YlhIndex, id = 3 });
        list.Add(new AdRank { index = KsIndex, id = 4 });


        // Sorts by index in descending order, so the highest index goes first. Example: SetRank(2,
        // 4, 1, 3) gives Ylb, Ks, Csj, Ylh. List.Sort is not stable, so equal indexes come out in
        // no set order.
        list.Sort((x, y) => -x.index.CompareTo(y.index));
        

        for (int i = 0; i < list.Count; i++)
        {
            // currPriority is left unchanged, so after re-ranking CurrAd may name a different
            // network at the same slot.
            priority[i] = GetNumber(list[i].id);
        }


        for (int i = 0; i < priority.Length; i++)
        {
            Debug.Log( "优先级FFFFFFFFFFFFFFFFF" + (i+ 1) + priority[i].ToString() + "限制次数DDDDDDDD" + priority[i].targetNum);
        }

    }
    private struct AdRank
    {
        public int index;
        public int id;

    }
    /// <summary>
    /// 顺序分别是穿山甲，优量熊，英雄，快手
    /// </summary>
    public void SetEachNum(int csjNum, int ylbNum, int ylhNum ,int ksNum)
    {
        CsjNumber.targetNum = csjNum;
        YlbNumber.targetNum= ylbNum;
        YlhNumber.targetNum= ylhNum;
        KsNumber.targetNum = ksNum;
    }

    public void SetMaxTime(int csjTime, int ylbTime, int ylhTime, int ksTime)
    {
        csjNumber.maxTime = csjTime;
        ylbNumber.maxTime = ylbTime;
        ylhNumber.maxTime = ylhTime;
        ksNumber.maxTime = ksTime;

        // Rebuilds priority in the default order, so calling this after SetRank discards the
        // ranked order.
        priority = new Number[] { CsjNumber, YlbNumber, YlhNumber, KsNumber };
        foreach (var item in priority)
        {
            Debug.Log(item.ToString() + "最大展示次数" + item.targetNum.ToString());
            Debug.Log(item.ToString() + "最大时间"+item.maxTime.ToString());
        }
    }

    public void GetReward()
    {

        // The time added here becomes adTime[0] when the list was empty, and CutRule measures the
        // window from that first entry.
        CurrAd.currNum += 1;
        AdModel.adTime.Add(DateTime.Now.ToString(CultureInfo.InvariantCulture));
        Debug.Log(string.Format("展示完成{0}第{1}次广告，时间记录：{2}",CurrAd.ToString(), CurrAd.currNum, DateTime.Now.ToString()));
        Save();
        CutRule();
    }

    public bool adId
    {
        // Stored as 1 or 0 under the PlayerPrefs key AdId, so the toggle persists between
        // sessions.
        get { return PlayerPrefs.GetInt("AdId", 0) == 1; }
        set
        {
            PlayerPrefs.SetInt("AdId", value ? 1 : 0);
        }
    }

    public System.Action RewardAction;

    /// <summary>
    /// 任务的广告
    /// </summary>
    public int OnClickDownLoadTask = 0;

    /// <summary>
    /// 展示任务看视频
    /// </summary>
    public void ShowDownLoadTastReward()
    {
        // Alternates networks on each call: false shows Csj and sets AvdID to 0, true shows Ylb
        // and sets AvdID to 1, and then the flag flips.
        if (!adId)
        {
            AvdID = 0;
            CSJAdvController._instance.ShowExpressRewardAd();

            AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LoadingApp;

        }
        else
        {
            AvdID = 1;
            YLBAdManager._instance.ShowRewardVideoAd();

            AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LoadingApp;
        }
        adId = !adId;
    }

    public void ShowRewardAd(Action action = null, bool isresidue = false)
    {
        // When the token is anything other than "00000", HttpTool.GetPassportNow is called before
        // the ad is scheduled.
        if (WXMenagerScript.WXToken != "00000")
        {
            HttpTool.httpTool.GetPassportNow();
        }
        this.isresidue = isresidue;
        RewardAction = action;
        // SelectAd runs 0.5 s later, called by name through MonoBehaviour.Invoke, so this string
        // must match the method's name.
        Invoke("SelectAd",0.5f);
    }

    /// <summary>
    /// 加载广告
    /// </summary>
    public void LoadRewardAd()
    {
        // A target of 0 skips that network. If all four targets are 0, nothing is loaded.
        if (CurrAd.targetNum ==0)
        {
            // CurrAd was read above, so priority is already built here. If any network has a
            // positive target, NextAd advances and calls back into this method, repeating until it
            // reaches a network whose target is above 0.
            if (Array.Exists(priority, item => item.targetNum > 0))
            {
                NextAd();
            }
            return;
        }
        // Dispatches by the Number's name string. A name outside these four loads nothing.
        switch (CurrAd.ToString())
        {
            case "CsjNumber":
                CSJAdvController._instance.LoadExpressRewardAd();
                break;
            case "YlbNumber":
                YLBAdManager._instance.LoadRewardVideoAd();
                break;
            case ("YlhNumber"):
                ULHRewardVideo._instance.LoadRewardVideoAd();
                break;
            case ("KsNumber"):
                UnityDoDesSingle<KsAdManager>.Get.LoadRewardVideoAd();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 选择广告类型
    /// </summary>
    void SelectAd()
    {
        Debug.Log("播放:" + CurrAd.ToString());
        // Shows whatever CurrAd points at when the delayed Invoke fires, so a NextAd in between
        // changes which network plays.
        switch (CurrAd.ToString())
        {
            case "CsjNumber":
                CSJAdvController._instance.ShowExpressRewardAd();
                break;
            case "YlbNumber":
                YLBAdManager._instance.ShowRewardVideoAd();
                break;
            case ("YlhNumber"):
                ULHRewardVideo._instance.ShowRewardVideoAd();
                break;
            case ("KsNumber"):
                UnityDoDesSingle<KsAdManager>.Get.ShowReweadVideoAd();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 切换到下一个平台
    /// </summary>
    public void NextAd()
    {
        // Resets the count of the network being left. This must come before the index changes,
        // because CurrAd reads currPriority. Example: index 3 becomes 4, then wraps to 0.
        CurrAd.currNum = 0;
        currPriority += 1;
        if (currPriority > 3)
        {
            currPriority = 0;
        }
        // Clears the time log, so the next network's window starts from its own first show.
        AdModel.adTime = new List<string>();
        Save();
        LoadRewardAd();
    }


    /// <summary>
    /// 切换平台时达到了规定时间没有达到要求次数的规则
    /// </summary>
    private void CutRule()
    {
        foreach (var item in priority)
        {
            Debug.Log(item.ToString() + "最大展示次数" + item.targetNum.ToString());
        }
        Debug.Log("当前播放次数:  "+ CurrAd.currNum);
        Debug.Log("目标播放次数:   "+ CurrAd.targetNum);


        // GetReward adds a time just before calling this, so adTime has at least one entry here.
        if (CurrAd.currNum >= CurrAd.targetNum)
        {
            string firstTime = AdModel.adTime[0];
            // Stored and parsed with the invariant culture, so a change of locale reads the same time.
            DateTime firstDate = Convert.ToDateTime(firstTime, CultureInfo.InvariantCulture);
            // Example: target 3, maxTime 3600, shows at 0 s, 1000 s and 4000 s. At the third show
            // 4000 ≥ 3600, so the 0 s entry is dropped, the count falls to 2 and the same network
            // loads again. Had the third show come at 2000 s, NextAd would switch networks.
            if (DateTime.Now.Subtract(firstDate).TotalSeconds >= CurrAd.maxTime)
            {
                AdModel.adTime.Remove(firstTime);
                CurrAd.currNum -= 1;
                Save();
                // 超过时间看广告次数
                LoadRewardAd();
                // When the target was 1, adTime is now empty and no time is shown.
                Debug.Log("没有在规定时间内达到广告请求上线，当前平台" + CurrAd.ToString() + "已看广告次数减一，从新设置新的第一次观看广告时间:" + AdModel.adTime.FirstOrDefault());
             }
            else {
                NextAd();
                AdModel.adTime = new List<string>();
                Save();
                Debug.Log("规定时间内达到广告请求上线，切换到下一个平台" + CurrAd.ToString() );
            }
        }
        // 没有超过次数 重新加载广告
        else {
            Debug.Log("没有达到这个平台时间内最大请求上线！");
            LoadRewardAd();
        }
    }

    public int AvdID = 0;

    //展示插屏广告
    public void ShowFeedAd()
    {
        // Sets GameControllerScript._expressFeed to 0 before the feed ad is shown. DisFeedAd later
        // passes KaiPingEnum.expressFeed to VideoTimer_Action when the ad closes.
        GameControllerScript._expressFeed=0;
        Debug.Log("_splash:"+ GameControllerScript._splash + "  _expressFeed:"+ GameControllerScript._expressFeed+ " _fullScreen:"+ GameControllerScript._fullScreen+ " _expressReward:"+ GameControllerScript._expressReward+ "_wxLogin" + GameControllerScript._wxLogin);
        CSJAdvController._instance.ShowExpressFeedAd();
    }
    //关闭插屏广告
    public void DisFeedAd()
    {
        CSJAdvController._instance.CloseExpressFeedAd();
        GameControllerScript.VideoTimer_Action(KaiPingEnum.expressFeed);
        Debug.Log("_splash:" + GameControllerScript._splash + "  _expressFeed:" + GameControllerScript._expressFeed + " _fullScreen:" + GameControllerScript._fullScreen + " _expressReward:" + GameControllerScript._expressReward + "_wxLogin" + GameControllerScript._wxLogin);
    }

    /// <summary>
    /// Writes the whole AdModel, including counts, the priority index and adTime, through
    /// JsonTool.Save.
    /// </summary>
    public void Save()
    {
        JsonTool.Save(AdModel);
    }
}
