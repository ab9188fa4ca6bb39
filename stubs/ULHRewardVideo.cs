using UnityEngine;

/// <summary>
/// Stand-in for the YLH ad network's SDK, which is not here. A load only logs; a rewarded video is
/// reported as watched to the end, as the network's callback would.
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
        Debug.Log("YLH: rewarded video watched");
        UnityDoDesSingle<AdManager>.Get.GetReward();
        UnityDoDesSingle<AdManager>.Get.RewardAction?.Invoke();
    }
}
