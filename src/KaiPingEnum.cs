/// <summary>
/// 广告种类
/// </summary>
public enum KaiPingEnum
{
    expressFeed
}
