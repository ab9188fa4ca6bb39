using DG.Tweening;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using UnityEngine.EventSystems;
using LitJson;

/// <summary>
/// 活动页面 组建红包  专属遮罩界面
/// </summary>

public class CreatPackagePageScript : MonoBehaviour
{
    public Text NextLevel;//下一次按钮
    public static Action refreshRedPage_Action_Red;
    // Start is called before the first frame update
    void Start()
    {
        //监听 关闭界面  关闭动画结束后回调
        refreshRedPage_Action_Red = () =>
        {
            // The object two levels above this button is destroyed, so the button and the next
            // button go with it.
            Destroy(transform.parent.parent.gameObject);
        };
        this.transform.GetComponent<Button>().onClick.AddListener(CreatRedPackage);
        //如果当前关卡 不是第6关 并且当前领取提现 不是0 或者 领取提现成功是没有提现状态 则显示下一次
        if (GameControllerScript.Instance.LevelNum != 6 || WXMenagerScript.WXHasWithdrawal == 1||WXMenagerScript.WXToken!="00000")
        {
            //如果不是第六关 那么显示下一个按钮 并赋予委托
            NextLevel.gameObject.AddComponent<DownTimeShowUIScript>();
            // Off level 6, or once a withdrawal is recorded or the token differs, the next button
            // gets a delayed click handler; otherwise it has none.
            NextLevel.GetComponent<Button>().onClick.AddListener(NextLevelLoadGameScene);
        }
    }

    /// <summary>
    /// 点击组建红包按钮 
    /// 如果是第六关且红包提现弹出次数为1且没有提现过 那么 打开红包提现界面并关闭当前界面
    /// 否则将次数记录清零，播放视频获取红包加倍
    /// </summary>
    public void CreatRedPackage()
    {
        //判断当前
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1&&WXMenagerScript.WXHasWithdrawal==0)
        {
            // The count is left unchanged here, so only the video path resets it.
            Instantiate(Resources.Load("UI/UIPage/RedPackage/GetMoneyPageRedPackageCanvas"));
            Destroy(this.transform.parent.parent.gameObject);
        }
        else
        {
            //将记录红包提现弹出次数归零重新开始统计
            GameControllerScript.CreatRedPackageGetMoneyCount = 0;
            
            //看视频获取 红包加倍
            AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LevelRedPackageGetMoneyLookVideo;
            // The count is reset first, so the cash-out page needs the count to reach 1 again.
            AdvertisingGetAwardScript.AdvPlayVideo();
        }
    }
  
    /// <summary>
    /// 按钮委托
    /// </summary>
    public void NextLevelLoadGameScene()
    {
        //将红包提现弹出次数归零重新开始统计
        GameControllerScript.CreatRedPackageGetMoneyCount = 0;
        Destroy(this.transform.parent.parent.gameObject);
    }
}
