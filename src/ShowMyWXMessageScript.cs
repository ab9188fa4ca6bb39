/*
 * Sets the user name once in Start if it is known. Each frame, it replaces the 默认头像 texture with
 * WXMenagerScript.WXIcon once that icon is non-null, so a late icon still appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMyWXMessageScript : MonoBehaviour
{

    public Text userName;
    public RawImage image;


    // Use this for initialization
    void Start()
    {
        if (WXMenagerScript.WXName != null)
        {
            userName.text = WXMenagerScript.WXName;
        }


    }

    private void Update()
    {

        // 登录成功的图片
        if (image.texture.name == "默认头像")
        {

            if (WXMenagerScript.WXIcon == null)
            {
                return;
            }
            image.texture = WXMenagerScript.WXIcon;
        }

    }
}
