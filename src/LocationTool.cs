/*
 * Asks an Android Java helper for the province name and enables the download task only when that
 * name matches none of the entries in IgnoreProvinceNameList.
 */
using UnityEngine;
using LitJson;
using UnityEngine.SceneManagement;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;


public class LocationTool : UnityDoDesSingle<LocationTool>
{
    //忽略一级城市
    public List<string> IgnoreProvinceNameList = new List<string> { "北京市", "上海市", "广州市", "深圳市" };
    //判断 是不是一级城市
    private bool ContainProvinceName(string ProvinceName)
    {
        foreach (var item in IgnoreProvinceNameList)
        {
            // Tests whether the list entry contains the given name, so a shorter form such as 上海
            // still matches 上海市.
            if (item.Contains(ProvinceName))
                return true;
        }
        return false;
    }
    //判断是不是可以开启下载来啦
    public bool IsCanOpenDownLoadTask = false;
    //获取吸获取城市
    public void GetCanOpenDownLoadTask()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.solrezo.install.GetAppTool");
        // Needs the Android player, since it calls a static Java method through AndroidJavaClass
        // with the current activity.
        string provinceName = jc.CallStatic<string>("initGecooder",HttpTool.GetActivity());
        Debug.Log("获取到的城市名字：" + provinceName);
        Debug.Log("获取到的城市名字：" + provinceName);
        // 如果是列表中的城市 则不开启下载任务
        IsCanOpenDownLoadTask = !ContainProvinceName (provinceName);
    }
}
