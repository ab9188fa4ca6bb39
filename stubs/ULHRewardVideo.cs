using UnityEngine;

/// <summary>
/// Stand-in for the YLH ad network's SDK, which is not here. A load only logs; a rewarded video is
/// reported as watched to the end through RewardVideoCallback.
/// </summary>
public class ULHRewardVideo
{
    public static ULHRewardVideo _instance = new ULHRewardVideo();

    public void LoadRewardVideoAd()
    {
        Debug.Log("YLH: load rewarded video");
    }

    public void ShowRewardVideoAd()
    {
        RewardVideoCallback.Watched("YLH");
    }
}
