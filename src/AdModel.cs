/*
 * Serializable record holding past ad call times as strings, plus a current priority value and
 * four integer counters.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 记录上次调用广告的时间
/// </summary>
[Serializable]
public class AdModel
{
    /// <summary>
    /// 上次调用广告的时间
    /// </summary>
    public List<string> adTime = new List<string>();
    
    public int currPriority;
    public int csjNum;
    public int ylbNum;
    public int ylhNum;
    public int ksNum;
}
