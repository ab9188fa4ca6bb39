/*
 * Drives the shared ad manager through its rewarded-video rotation and its feed-ad counter. Each
 * test fetches the manager from UnityDoDesSingle and sets per-network targets, windows or ranks.
 * Videos are then played either through ShowRewardAd, which pays after about half a second of
 * PlayerLoop time, or through GetReward and NextAd, which act at once. The tests then read the
 * AdModel counters and currPriority.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class AdTests : SceneTest
{
    [Fact]
    public void RewardedVideoPlaysAfterHalfASecondAndRotatesOnceTheTargetIsMetAcrossARestart()
    {
        var ads = UnityDoDesSingle<AdManager>.Get;
        // Windows of 3600 seconds keep both plays counted, so the first network's target of 2 is
        // met on the second play.
        ads.SetMaxTime(3600, 3600, 3600, 3600);
        ads.SetEachNum(2, 1, 1, 1);
        int rewards = 0;
        ads.ShowRewardAd(() => rewards++);
        // At 0.45 seconds nothing has paid; 0.1 seconds more and the reward and csjNum both
        // arrive.
        PlayerLoop.Run(0.45f);
        Assert.Equal(0, rewards);
        PlayerLoop.Run(0.1f);
        Assert.Equal(1, ads.AdModel.csjNum);
        Assert.Equal(1, rewards);

        ads.ShowRewardAd(() => rewards++);
        PlayerLoop.Run(0.6f);
        Assert.Equal(2, rewards);
        Assert.Equal(0, ads.AdModel.csjNum);
        // Meeting the target zeroes csjNum and moves currPriority from index 0 to 1.
        Assert.Equal(1, ads.AdModel.currPriority);

        // A fresh manager still reports index 1, so the rotation outlives the instance; index 1's
        // target of 1 then moves it to 2 after a single play.
        Object.Destroy(ads.gameObject);
        ads = UnityDoDesSingle<AdManager>.Get;
        Assert.Equal(1, ads.AdModel.currPriority);
        ads.ShowRewardAd();
        PlayerLoop.Run(0.6f);
        Assert.Equal(2, ads.AdModel.currPriority);
    }

    [Fact]
    public void WindowSlidesWhenTheFirstPlayIsOlderThanMaxTime()
    {
        var ads = UnityDoDesSingle<AdManager>.Get;
        // With windows of zero, the first play has left the window by the second, so the count
        // stays at 1 and the target of 2 is never met.
        ads.SetMaxTime(0, 0, 0, 0);
        ads.SetEachNum(2, 1, 1, 1);
        ads.GetReward();
        ads.GetReward();
        Assert.Equal(0, ads.AdModel.currPriority);
        Assert.Equal(1, ads.AdModel.csjNum);
        Assert.Single(ads.AdModel.adTime);
    }

    [Fact]
    public void LoadSkipsNetworksWithTargetZeroAndLoadsNothingWhenAllAreZero()
    {
        var ads = UnityDoDesSingle<AdManager>.Get;
        ads.SetEachNum(0, 0, 0, 0);
        ads.LoadRewardAd();
        Assert.Equal(0, ads.AdModel.currPriority);
        ads.SetEachNum(0, 0, 1, 0);
        ads.LoadRewardAd();
        Assert.Equal(2, ads.AdModel.currPriority);
    }

    [Fact]
    public void SetRankPlaysTheHighestIndexFirst()
    {
        var ads = UnityDoDesSingle<AdManager>.Get;
        ads.SetEachNum(2, 2, 2, 2);
        ads.SetRank(1, 4, 3, 2);
        var order = new int[4];
        for (int play = 0; play < 4; play++)
        {
            ads.GetReward();
            // After a single play exactly one counter is 1, and its position names the network
            // that played.
            order[play] = Array.IndexOf(new[] { ads.AdModel.csjNum, ads.AdModel.ylbNum, ads.AdModel.ylhNum, ads.AdModel.ksNum }, 1);
            ads.NextAd();
        }
        // Ranks 4, 3, 2 and 1 sit at indexes 1, 2, 3 and 0, so the highest rank plays first.
        Assert.Equal(new[] { 1, 2, 3, 0 }, order);
    }

    [Fact]
    public void DownLoadTaskVideoAlternatesCsjAndYlb()
    {
        var ads = UnityDoDesSingle<AdManager>.Get;
        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LevelRedPackageGetMoneyLookVideo;
        ads.ShowDownLoadTastReward();
        // The first call uses id 0 and saves 1 under AdId; the next uses 1 and saves 0.
        Assert.Equal(0, ads.AvdID);
        Assert.Equal(1, PlayerPrefs.GetInt("AdId"));
        Assert.Equal(LookVideoEnumKing.LoadingApp, AdvertisingGetAwardScript.lookvideoKing);
        ads.ShowDownLoadTastReward();
        Assert.Equal(1, ads.AvdID);
        Assert.Equal(0, PlayerPrefs.GetInt("AdId"));
    }

    [Fact]
    public void FeedAdCounterCountsSecondsSinceCloseAndShowZeroesIt()
    {
        BuildGameScene();
        var ads = UnityDoDesSingle<AdManager>.Get;
        ads.ShowFeedAd();
        ads.DisFeedAd();
        PlayerLoop.Run(2.5f);
        // Two and a half seconds after DisFeedAd the counter holds the whole seconds, 2.
        Assert.Equal(2, GameControllerScript._expressFeed);
        ads.ShowFeedAd();
        Assert.Equal(0, GameControllerScript._expressFeed);
        ads.DisFeedAd();
        PlayerLoop.Run(1.5f);
        Assert.Equal(1, GameControllerScript._expressFeed);
    }
}
