using UnityEngine;

/// <summary>
/// Stand-in for the Ks ad network's SDK, which is not here. A load only logs; a rewarded video is
/// reported as watched to the end, as the network's callback would.
/// </summary>
public class KsAdManager : MonoBehaviour
{
    public void LoadRewardVideoAd()
    {
        Debug.Log("Ks: load rewarded video");
    }

    public void ShowReweadVideoAd()
    {
        Debug.Log("Ks: rewarded video watched");
        UnityDoDesSingle<AdManager>.Get.GetReward();
        UnityDoDesSingle<AdManager>.Get.RewardAction?.Invoke();
    }
}
