using UnityEngine;

/// <summary>
/// Stand-in for the CSJ ad network's SDK, which is not here. Loads and the feed ad only log; a
/// rewarded video is reported as watched to the end through RewardVideoCallback.
/// </summary>
public class CSJAdvController
{
    public static CSJAdvController _instance = new CSJAdvController();

    public void LoadExpressRewardAd()
    {
        Debug.Log("CSJ: load rewarded video");
    }

    public void ShowExpressRewardAd()
    {
        RewardVideoCallback.Watched("CSJ");
    }

    public void ShowExpressFeedAd()
    {
        Debug.Log("CSJ: show feed ad");
    }

    public void CloseExpressFeedAd()
    {
        Debug.Log("CSJ: close feed ad");
    }
}
