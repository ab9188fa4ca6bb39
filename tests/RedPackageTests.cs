/*
 * Checks the level-end red-package page and the pages that lead on to cash-out.
 * OpenLevelRedPackage wires up a page's texts, image and buttons, then runs one frame so the page
 * computes its award. Before opening a page, the tests set the level, claim count, sign-in token
 * and withdrawal flag. They then read the award and total texts, or press buttons and look for the
 * clones those buttons open. A destroyed page compares equal to null through Unity's object
 * equality.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RedPackageTests : SceneTest
{
    private readonly Sprite continueSprite = new Sprite { name = "continue" };

    private LevelRedPackageAwardScript OpenLevelRedPackage()
    {
        var canvas = Make("LevelRedPackageCanvas");
        var award = Add<LevelRedPackageAwardScript>("LevelRedPackage", canvas);
        award.showMoney_Text = Add<Text>("MoneyText", canvas);
        award.showGetAward_Text = Add<Text>("AwardText", canvas);
        award.showHaveMoney_Text = Add<Text>("TotalText", canvas);
        award.continueGmae_Sprite = continueSprite;
        award.gotoGetMoney_Image = Add<Image>("GoGetMoneyImage", canvas);
        award.goGetMoney_Button = Add<Button>("GoGetMoneyButton", canvas);
        award.backPage_Button = Add<Button>("BackButton", canvas);
        award.showGetMoneyRecord_Button = Add<Button>("RecordButton", canvas);
        // One frame lets the page start, which fills the texts with the new award and the new
        // total.
        PlayerLoop.Run(0);
        return award;
    }

    private void SetFirstClaim()
    {
        // Level 6 with a claim count of 1 is the first-claim state that these tests and the badge
        // tests use.
        GameControllerScript.Instance.LevelNum = 6;
        GameControllerScript.CreatRedPackageGetMoneyCount = 1;
    }

    [Fact]
    public void LevelEndAddsTheAwardToTheTotalAndBackCloses()
    {
        BuildGameScene();
        var award = OpenLevelRedPackage();
        int got = int.Parse(award.showGetAward_Text.text);
        Assert.InRange(got, 150, 170);
        Assert.Equal(got, GameControllerScript.Instance.RedPackageNum);
        // An award of 150 to 170 on a zero total shows as 0.01: the shown figure is the total
        // divided by 10000 and cut to two decimals.
        Assert.Equal("累计金额 :0.01元", award.showHaveMoney_Text.text);
        // For an ordinary award, the cash-out image shows the continue sprite.
        Assert.Same(continueSprite, award.gotoGetMoney_Image.sprite);

        award.backPage_Button.onClick.Invoke();
        Assert.True(award == null);
    }

    /// <summary>
    /// Row one: 3120 plus an exact 380 makes 3500, shown as 0.35. Row two has the same level and
    /// count but a total of 3600, and gets 150 to 169 instead; 3750 to 3769 shows as 0.37, not
    /// 0.38. Row three: 3479 plus 100 to 120 is at most 3599, still 0.35, so the figure is
    /// truncated. Rows three and four both get 100 to 120.
    /// </summary>
    [Theory]
    [InlineData(6, 1, 0, 3120, 380, 380, "0.35")]
    [InlineData(6, 1, 0, 3600, 150, 169, "0.37")]
    [InlineData(31, 0, 0, 3479, 100, 120, "0.35")]
    [InlineData(1, 0, 1, 0, 100, 120, "0.01")]
    public void AwardFollowsItsRulesAndTheTotalIsTruncated(int level, int count, int withdrawal, int total, int least, int most, string shown)
    {
        BuildGameScene();
        GameControllerScript.Instance.LevelNum = level;
        GameControllerScript.CreatRedPackageGetMoneyCount = count;
        WXMenagerScript.WXHasWithdrawal = withdrawal;
        GameControllerScript.Instance.RedPackageNum = total;
        var award = OpenLevelRedPackage();
        Assert.InRange(int.Parse(award.showGetAward_Text.text), least, most);
        Assert.Equal("累计金额 :" + shown + "元", award.showHaveMoney_Text.text);
    }

    [Fact]
    public void FirstClaimButtonsKeepTheSignedOutPlayerOnTheWayToCashOut()
    {
        BuildGameScene();
        SetFirstClaim();
        var award = OpenLevelRedPackage();
        // While signed out, the record button opens nothing and back leaves the page up, so the
        // cash-out button is the only way on.
        award.showGetMoneyRecord_Button.onClick.Invoke();
        award.backPage_Button.onClick.Invoke();
        Assert.Null(GameObject.Find("GetMoneyRecordCanvas(Clone)"));
        Assert.False(award == null);
        // Cash-out opens the GetMoney clone and closes this page.
        award.goGetMoney_Button.onClick.Invoke();
        Assert.NotNull(GameObject.Find("GetMoney(Clone)"));
        Assert.True(award == null);

        WXMenagerScript.WXToken = "signed-in";
        award = OpenLevelRedPackage();
        // Once signed in, the record button opens the record canvas and back closes the page.
        award.showGetMoneyRecord_Button.onClick.Invoke();
        Assert.NotNull(GameObject.Find("GetMoneyRecordCanvas(Clone)"));
        award.backPage_Button.onClick.Invoke();
        Assert.True(award == null);

        WXMenagerScript.WXToken = "00000";
        // Signed out again, the build-packet button in the first-claim state opens the red-package
        // cash-out page, closes itself and leaves the claim count at 1.
        var page = OpenCreatPackagePage(out _);
        page.GetComponent<Button>().onClick.Invoke();
        Assert.NotNull(GameObject.Find("GetMoneyPageRedPackageCanvas(Clone)"));
        Assert.True(page == null);
        Assert.Equal(1, GameControllerScript.CreatRedPackageGetMoneyCount);
    }

    private CreatPackagePageScript OpenCreatPackagePage(out Text next)
    {
        var panel = Make("Panel", Make("CreatPackagePage"));
        next = Add<Text>("NextLevel", panel);
        next.gameObject.AddComponent<Button>();
        var button = Add<Button>("CreatButton", panel);
        var page = button.gameObject.AddComponent<CreatPackagePageScript>();
        page.NextLevel = next;
        PlayerLoop.Run(0);
        return page;
    }

    [Fact]
    public void BuildRedPacketPagePlaysAVideoThatClosesItAndNextShowsLater()
    {
        BuildGameScene();
        GameControllerScript.CreatRedPackageGetMoneyCount = 1;
        var page = OpenCreatPackagePage(out _);
        // LevelNum is not set to 6 here, and the click takes the video path: the count drops to 0
        // at once, and the page closes only once the half-second video pays.
        page.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(0, GameControllerScript.CreatRedPackageGetMoneyCount);
        Assert.False(page == null);
        PlayerLoop.Run(0.6f);
        Assert.True(page == null);

        GameControllerScript.CreatRedPackageGetMoneyCount = 1;
        page = OpenCreatPackagePage(out var next);
        PlayerLoop.Run(0);
        // NextLevel starts disabled and is enabled within 3 seconds; pressing it also zeroes the
        // count and closes the page.
        Assert.False(next.enabled);
        PlayerLoop.Run(3);
        Assert.True(next.enabled);
        next.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(0, GameControllerScript.CreatRedPackageGetMoneyCount);
        Assert.True(page == null);
    }

    [Fact]
    public void RecordButtonOpensTheRecordPageOnlyWhenSignedIn()
    {
        // No game scene is built, because the record button needs only the sign-in token.
        var button = Add<Button>("RecordButton");
        button.gameObject.AddComponent<GetMoneyRecordShowUIScript>();
        PlayerLoop.Run(0);
        button.onClick.Invoke();
        Assert.Null(GameObject.Find("GetMoneyRecordCanvas(Clone)"));
        WXMenagerScript.WXToken = "signed-in";
        button.onClick.Invoke();
        Assert.NotNull(GameObject.Find("GetMoneyRecordCanvas(Clone)"));
    }
}
