using UnityEngine;

/// <summary>
/// Stand-in for the Ks ad network's SDK, which is not here. A load only logs; a rewarded video is
/// reported as watched to the end through RewardVideoCallback.
/// </summary>
public class KsAdManager : MonoBehaviour
{
    public void LoadRewardVideoAd()
    {
        Debug.Log("Ks: load rewarded video");
    }

    public void ShowReweadVideoAd()
    {
        RewardVideoCallback.Watched("Ks");
    }
}
