/*
 * Each frame, while the RawImage still shows the texture named 默认头像, swaps in
 * WXMenagerScript.WXIcon as soon as it is non-null.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowHeadScript : MonoBehaviour
{

    public RawImage raw;

    private void Update()
    {

        // 登录成功的图片
        if (raw.texture.name == "默认头像")
        {

            if (WXMenagerScript.WXIcon == null)
            {
                return;
            }
            raw.texture = WXMenagerScript.WXIcon;
        }

    }
}
