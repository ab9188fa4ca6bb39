/// <summary>
/// 看视频的来源
/// </summary>
public enum LookVideoEnumKing
{
    LoadingApp,
    LevelRedPackageGetMoneyLookVideo
}
