/// <summary>
/// Plays a rewarded video and gives the reward of whatever asked for it (lookvideoKing).
/// </summary>
public class AdvertisingGetAwardScript
{
    public static LookVideoEnumKing lookvideoKing;

    public static void AdvPlayVideo()
    {
        UnityDoDesSingle<AdManager>.Get.ShowRewardAd(GetAward);
    }

    /// <summary>
    /// 看完视频 发放奖励
    /// </summary>
    static void GetAward()
    {
        if (lookvideoKing == LookVideoEnumKing.LevelRedPackageGetMoneyLookVideo)
        {
            CreatPackagePageScript.refreshRedPage_Action_Red();
        }
    }
}
