using System.Collections.Generic;

/// <summary>
/// The game's tables: the daily tasks by task id (每日任务表).
/// </summary>
public class StaticData
{
    public static StaticData Ins
    {
        get { return ClassSingle<StaticData>.Get; }
    }

    public Dictionary<int, DailytaskData> DailytaskDataAutoData = new Dictionary<int, DailytaskData>
    {
        { 1, new DailytaskData { tasktype = 4 } },
        { 2, new DailytaskData { tasktype = 1 } },
    };

    public class DailytaskData
    {
        public int tasktype;
    }
}
