using UnityEngine;

/// <summary>
/// Stand-in for the YLB ad network's SDK, which is not here. A load only logs; a rewarded video is
/// reported as watched to the end through RewardVideoCallback.
/// </summary>
public class YLBAdManager
{
    public static YLBAdManager _instance = new YLBAdManager();

    public void LoadRewardVideoAd()
    {
        Debug.Log("YLB: load rewarded video");
    }

    public void ShowRewardVideoAd()
    {
        RewardVideoCallback.Watched("YLB");
    }
}
