/// <summary>
/// 广告ID配置
/// </summary>
public class AdConfig
{
    /// <summary>
    /// 快手广告
    /// </summary>
    public static class Ks
    {
        /// <summary>
        /// 快手的应用ID
        /// </summary>
        public const string AppId = "YOUR_KS_APP_ID";

        /// <summary>
        /// 快手的激励视频广告ID
        /// </summary>
        public const long RewardVideoPosId = 0L;
        
    }

    /// <summary>
    /// Ylb广告
    /// </summary>
    public static class Ylb
    {
        /// <summary>
        /// 优量广告的应用ID
        /// </summary>
        public const string AppId = "YOUR_YLB_APP_ID";

        /// <summary>
        /// 优量广告的的激励视频广告ID
        /// </summary>
        public const string RewardVideoPosId = "YOUR_YLB_REWARD_VIDEO_POS_ID";
        
    }

}
