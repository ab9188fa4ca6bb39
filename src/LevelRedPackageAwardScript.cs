/*
 * Runs when the level reward panel starts: it shows a feed ad, picks a reward amount, adds it to
 * RedPackageNum and displays the new total. It then wires three buttons, each of which closes the
 * feed ad first. The level 6 first-time case is special: it either tops the total up to 3500 or
 * uses a higher range. The back and record buttons do nothing in that case while the token is
 * "00000".
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelRedPackageAwardScript : MonoBehaviour {
    //展示金钱文字
    public Text showMoney_Text;
    //展示获取到的金额文本
    public Text showGetAward_Text;
    //展示获取到的金额文本
    public Text showHaveMoney_Text;
    //立即提现 图片
    public Sprite continueGmae_Sprite;
    //去提现按钮
    public Button goGetMoney_Button;
    //返回主页按钮
    public Button backPage_Button;
    //显示提现记录按钮
    public Button showGetMoneyRecord_Button;

    public Image gotoGetMoney_Image;

    //填写和显示获取的金额
    private int showGetAward;


    // Use this for initialization
    void Start()
    {
        UnityDoDesSingle<AdManager>.Get.ShowFeedAd();
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXHasWithdrawal==0)
        {
            // Tops the total up to exactly 3500. Example: RedPackageNum 3200 gives a reward of 300
            // and a total of 3500. The int Random.Range excludes its upper bound, so the else
            // branch gives 150 to 169.
            if (GameControllerScript.Instance.RedPackageNum < 3500)
            {
                showGetAward = 3500 - GameControllerScript.Instance.RedPackageNum;
            }
            else
            {
                //显示金额
                showGetAward = Random.Range(150, 170);
            }

        }
        else 
        {
            gotoGetMoney_Image.sprite = continueGmae_Sprite;
            if (WXMenagerScript.WXHasWithdrawal == 0)
            {
                //第 30 关获取金额 放到外面
                if (GameControllerScript.Instance.LevelNum>30)
                {
                    //显示金额
                    showGetAward = Random.Range(100, 121);
                }
                else
                {
                    //显示金额
                    showGetAward = Random.Range(150, 171);
                }
                
            }
            else
            {
                //显示金额
                showGetAward = Random.Range(100, 121);
            }

        }
        GameControllerScript.Instance.RedPackageNum += showGetAward;

        showGetAward_Text.text = showGetAward.ToString();

        // Converts to yuan and truncates to two decimals. Example: 12345 gives 1.2345, then
        // 123.45, cast to 123, shown as "1.23".
        showHaveMoney_Text.text = "累计金额 :" + ((int)((GameControllerScript.Instance.RedPackageNum / 10000.0f) * 100) / 100.0f).ToString("0.00")+ "元";

        goGetMoney_Button.onClick.AddListener(GOGetMoneyFunction);
        backPage_Button.onClick.AddListener(BackPageButtonFunction);
        showGetMoneyRecord_Button.onClick.AddListener(ShowGetMoneyRecordFunction);
    }

    public void BackPageButtonFunction()
    {
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
        // In the first-time level 6 case with token "00000", it returns before Destroy, so the
        // panel stays open.
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXHasWithdrawal == 0 && WXMenagerScript.WXToken == "00000")
        {
            return;
       }
        Destroy(transform.parent.gameObject);
    }

    public void GOGetMoneyFunction()
    {
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
        // 显示逻辑第一次过关卡 而且没有获取提现并显示
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXHasWithdrawal == 0)
        {
            // Opens the GetMoney page only in the first-time case. The panel is destroyed either
            // way.
            Instantiate(Resources.Load("UI/UIPage/RedPackage/GetMoney"));
        }
        Destroy(transform.parent.gameObject);
    }

    public void ShowGetMoneyRecordFunction()
    {
        //如果未通过到个性化页面提现
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXHasWithdrawal == 0 && WXMenagerScript.WXToken == "00000")
        {
            return;
        }
            Instantiate(Resources.Load("UI/UIPage/RedPackage/GetMoneyRecordCanvas"));
    }

}
