/*
 * Converts a transform's local Euler angles into the signed form the editor shows, and switches
 * every component of one type on or off across the given objects; both are reached through one
 * shared instance.
 */
using UnityEngine;
using System;

/// <summary>
/// Shared helpers for the scripts.
/// </summary>
public class MyToolsScript
{
    public static MyToolsScript Instance
    {
        get { return ClassSingle<MyToolsScript>.Get; }
    }

    /// <summary>
    /// 获取面板上显示的角度：大于180的减去360
    /// </summary>
    public Vector3 GetInspectorRotationValueMethod(Transform transform)
    {
        var angles = transform.localEulerAngles;
        return new Vector3(InspectorAngle(angles.x), InspectorAngle(angles.y), InspectorAngle(angles.z));
    }

    float InspectorAngle(float angle)
    {
        // Maps 0..360 onto -180..180: 270 becomes -90, while exactly 180 stays 180.
        return angle > 180 ? angle - 360 : angle;
    }

    /// <summary>
    /// 设置这些物体上该类型组件的开关
    /// </summary>
    public void UISetEnable(Type type, bool enable, Transform[] transforms)
    {
        foreach (var item in transforms)
        {
            foreach (var component in item.GetComponents(type))
            {
                ((Behaviour)component).enabled = enable;
            }
        }
    }
}
