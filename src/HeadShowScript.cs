/*
 * Toggles the Image and Animator on this object. Start publishes a static head_Action that hides
 * both. Start shows both only when level 6, a red-package count of 1 and no withdrawal all hold;
 * otherwise their inspector state stays.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HeadShowScript : MonoBehaviour {

    private Image image;
    private Animator ani;

    public static Action head_Action;

    // Use this for initialization
    void Start () {

        // Assigned on every Start, so the most recently started instance replaces earlier ones. It
        // is set before the early return below, so it exists in every case.
        head_Action = () => {
            transform.GetComponent<Image>().enabled = false;
            transform.GetComponent<Animator>().enabled = false;
        };

        // With a token other than "00000" under a parent tagged TiXian, Start stops before the
        // show check.
        if (WXMenagerScript.WXToken !=  "00000" && transform.parent.tag == "TiXian")
        {
            return;
        }

        // 显示逻辑：在微信检测失败 且 是关卡结束时调用 才会显示
       
            if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXHasWithdrawal == 0)
            {
            transform.GetComponent<Image>().enabled = true;
            transform.GetComponent<Animator>().enabled = true;
        }
    }

    public void Guanbi()
    { 
            transform.GetComponent<Image>().enabled = false;
            transform.GetComponent<Animator>().enabled = false;
    }

}
