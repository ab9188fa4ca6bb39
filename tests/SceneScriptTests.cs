/*
 * Covers small scene scripts, one behaviour per test: the head badge, the avatar and name display,
 * timed popups and effects, the download-task region check, the online reward counter and the
 * shared-instance helpers. Most tests build bare objects with the SceneTest helpers and advance
 * time with PlayerLoop.Run. The region test answers Android calls through
 * AndroidJavaClass.answers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class SceneScriptTests : SceneTest
{
    private Image Badge(string parentTag)
    {
        // The badge starts hidden with its Animator off, under a parent whose tag varies by test;
        // one frame lets HeadShowScript decide.
        var parent = Make("Parent");
        parent.tag = parentTag;
        var image = Add<Image>("Head", parent);
        image.enabled = false;
        image.gameObject.AddComponent<Animator>().enabled = false;
        image.gameObject.AddComponent<HeadShowScript>();
        PlayerLoop.Run(0);
        return image;
    }

    [Fact]
    public void HeadBadgeShowsInTheFirstClaimStateAndHides()
    {
        BuildGameScene();
        // In the scene's default state the badge stays hidden; the first-claim state shows it and
        // starts its animation.
        Assert.False(Badge("Untagged").enabled);
        GameControllerScript.Instance.LevelNum = 6;
        GameControllerScript.CreatRedPackageGetMoneyCount = 1;
        var badge = Badge("Untagged");
        Assert.True(badge.enabled);
        Assert.True(badge.GetComponent<Animator>().enabled);
        badge.GetComponent<HeadShowScript>().Guanbi();
        Assert.False(badge.enabled);
        Assert.False(badge.GetComponent<Animator>().enabled);

        badge = Badge("Untagged");
        // The static head_Action hides a badge that the test never addresses directly.
        HeadShowScript.head_Action();
        Assert.False(badge.enabled);

        WXMenagerScript.WXToken = "signed-in";
        // Signed in and under a parent tagged TiXian, the badge stays hidden.
        Assert.False(Badge("TiXian").enabled);
    }

    [Fact]
    public void AvatarReplacesTheDefaultOnceItExistsAndTheNameShows()
    {
        var defaultIcon = new Texture { name = "默认头像" };
        var head = Add<ShowHeadScript>("Head");
        head.raw = head.gameObject.AddComponent<RawImage>();
        head.raw.texture = defaultIcon;
        var message = Add<ShowMyWXMessageScript>("Message");
        message.userName = Add<Text>("Name", message.gameObject);
        message.image = message.gameObject.AddComponent<RawImage>();
        message.image.texture = defaultIcon;
        WXMenagerScript.WXName = "Player One";
        PlayerLoop.Run(0);
        Assert.Equal("Player One", message.userName.text);
        // The name shows on the first frame, while the head keeps its default texture until WXIcon
        // is set; the next frame puts the icon in both places.
        Assert.Same(defaultIcon, head.raw.texture);

        WXMenagerScript.WXIcon = new Texture { name = "icon" };
        PlayerLoop.Run(0);
        Assert.Same(WXMenagerScript.WXIcon, head.raw.texture);
        Assert.Same(WXMenagerScript.WXIcon, message.image.texture);
    }

    [Fact]
    public void RecordPopupShowsItsMessageThenGoesAfterASecond()
    {
        var popup = Add<ShowRecordUIImageScript>("RecordPopup");
        popup.show = popup.gameObject.AddComponent<Text>();
        popup.ShowRecordMessageStr = "提现 0.35元";
        PlayerLoop.Run(0);
        Assert.Equal("提现 0.35元", popup.show.text);
        // The popup is still there at 0.95 seconds and gone by 1.05, so it lasts about one second;
        // the effect test brackets three seconds the same way.
        PlayerLoop.Run(0.95f);
        Assert.False(popup == null);
        PlayerLoop.Run(0.1f);
        Assert.True(popup == null);
    }

    [Fact]
    public void EffectGoesAfterThreeSeconds()
    {
        var effect = Add<EffectDestroyScript>("Effect");
        PlayerLoop.Run(2.95f);
        Assert.False(effect == null);
        PlayerLoop.Run(0.1f);
        Assert.True(effect.gameObject == null);
    }

    [Fact]
    public void DownloadTaskIsOpenOnlyOutsideTheListedCities()
    {
        string province = "北京市";
        // The answer reads the current value of province, so changing the local changes what the
        // next call sees; it returns null when the first argument is not an AndroidJavaObject.
        AndroidJavaClass.answers["com.solrezo.install.GetAppTool.initGecooder"] = args => args[0] is AndroidJavaObject ? province : null;
        try
        {
            var location = UnityDoDesSingle<LocationTool>.Get;
            location.GetCanOpenDownLoadTask();
            Assert.False(location.IsCanOpenDownLoadTask);
            province = "江苏省";
            location.GetCanOpenDownLoadTask();
            Assert.True(location.IsCanOpenDownLoadTask);
        }
        finally
        {
            // Clearing in finally keeps this answer from reaching later tests even when an assert
            // fails.
            AndroidJavaClass.answers.Clear();
        }
    }

    [Fact]
    public void OnlineRewardCountStartsAtZeroAndIsKept()
    {
        // Dispose deletes the OnLineGetAwardCount key, so each test starts from 0; setting the
        // property writes through to PlayerPrefs.
        Assert.Equal(0, OnLineTimeManagerScript.OnLineGetAwardCount);
        OnLineTimeManagerScript.OnLineGetAwardCount = 3;
        Assert.Equal(3, PlayerPrefs.GetInt("OnLineGetAwardCount"));
    }

    [Fact]
    public void SharedInstancesAreFoundByNameOrCreatedOnce()
    {
        var found = Add<LocationTool>("LocationTool");
        Assert.Same(found, UnityDoDesSingle<LocationTool>.Get);
        Object.Destroy(found.gameObject);
        // With the found object destroyed, Get makes a new one named after the type and returns
        // that same one on later calls.
        var created = UnityDoDesSingle<LocationTool>.Get;
        Assert.NotSame(found, created);
        Assert.Equal("LocationTool", created.gameObject.name);
        Assert.Same(created, UnityDoDesSingle<LocationTool>.Get);
        Assert.Same(ClassSingle<System.Text.StringBuilder>.Get, ClassSingle<System.Text.StringBuilder>.Get);
    }
}
