using UnityEngine;

/// <summary>
/// Stand-in for the ad networks' rewarded-video callback, shared by the four network stand-ins:
/// the video is reported as watched to the end, to AdManager.GetReward, then AdManager.RewardAction.
/// </summary>
public static class RewardVideoCallback
{
    public static void Watched(string network)
    {
        Debug.Log(network + ": rewarded video watched");
        UnityDoDesSingle<AdManager>.Get.GetReward();
        UnityDoDesSingle<AdManager>.Get.RewardAction?.Invoke();
    }
}
