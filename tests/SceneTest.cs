using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's scene, PlayerPrefs and the game's statics are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds what a scene would hold, and on Dispose removes it with the singletons, clones, saved
/// preferences, files and sign-in state that a test may leave.
/// </summary>
public abstract class SceneTest : IDisposable
{
    private readonly List<GameObject> made = new List<GameObject>();

    protected GameObject Make(string name, GameObject parent = null)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform);
        made.Add(gameObject);
        return gameObject;
    }

    protected T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>The game scene: canvas, player, ball, target 20 ahead, and the controller.</summary>
    protected GameObject BuildGameScene()
    {
        Make("GameSceneCanvas");
        Add<Animator>("Player").tag = "Player";
        var ball = Add<BallMoveScript>("Ball").gameObject;
        ball.tag = "Ball";
        Make("Target").transform.position = new Vector3(0, 0, 20);
        var controller = Make("GameController");
        controller.AddComponent<AudioSource>();
        controller.AddComponent<AudioSourceFootBallScript>().clips = Enumerable.Range(0, 4).Select(i => new AudioClip { name = "clip" + i }).ToArray();
        controller.AddComponent<GameControllerScript>();
        return ball;
    }

    /// <summary>Gives setStart a time that many seconds before the clock and runs a frame within the same second.</summary>
    protected static void RunSecondsAfterStart(int seconds, Action<string> setStart)
    {
        const string format = "yyyy/MM/dd HH:mm:ss";
        string now;
        do
        {
            now = WEBTimeManagerScript.CurrentTime;
            setStart(DateTime.ParseExact(now, format, CultureInfo.InvariantCulture).AddSeconds(-seconds).ToString(format, CultureInfo.InvariantCulture));
            PlayerLoop.Run(0);
        } while (now != WEBTimeManagerScript.CurrentTime);
    }

    public void Dispose()
    {
        made.ForEach(Object.Destroy);
        foreach (var name in new[] { "AdManager", "KsAdManager", "LocationTool", "EffectXuLi(Clone)", "GetMoney(Clone)", "GetMoneyRecordCanvas(Clone)", "GetMoneyPageRedPackageCanvas(Clone)" })
        {
            for (var left = GameObject.Find(name); left != null; left = GameObject.Find(name))
            {
                Object.Destroy(left);
            }
        }
        foreach (var key in new[] { "LevelNum", "RedPackgeNum", "AdId", "ButtonTimerTask", "OnLineGetAwardCount" })
        {
            PlayerPrefs.DeleteKey(key);
        }
        File.Delete(Path.Combine(Application.persistentDataPath, "AdModel.json"));
        GameControllerScript.CreatRedPackageGetMoneyCount = 0;
        WXMenagerScript.WXToken = "00000";
        WXMenagerScript.WXHasWithdrawal = 0;
        WXMenagerScript.WXName = null;
        WXMenagerScript.WXIcon = null;
    }
}
