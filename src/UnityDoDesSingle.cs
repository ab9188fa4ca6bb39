using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

//直接继承mono就可以
public class UnityDoDesSingle<T> : MonoBehaviour where T : Component
{
    private static T _ins;

    public static T Get
    {
        get
            //只读属性 
        {
            //如果这个对象为空的话 就自己自动定义 一个 挂上去 （实例化出来一个物体然后给他弄出来）放到物体上 
            //增加一个静态变量 供所有脚本调用 使用单例类的内容
            if (_ins == null)
            {
                //如果这个对象为空的话 第一个里面先去寻找这个对象是否被自动的获取了
                 var go = GameObject.Find(typeof(T).Name); 
     
                //如果正常 已经 可以获取到 这个对象，那么就先不做处理 
                //如果没有对象那么 立即往下执行 先创建一个默认的空的物体  T 前面声明的是一个Component 
                if (go == null)
                 {
                     //使用上下文 T 如果没有查询到  补上这个物体  
                     go = new GameObject();
                     go.name = typeof(T).Name;
                     _ins = go.AddComponent<T>();
                     // Only an object created here survives scene loads; one found by name stays
                     // with its scene.
                     DontDestroyOnLoad(go);
                 }
                 else // 如果属性相同那么直接赋值
                 {
                     // A found object without T leaves the field null, so the next call searches
                     // again.
                     _ins = go.GetComponent<T>();
                 }
            }
            return _ins;
        }

    }
}
