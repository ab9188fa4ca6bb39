// The start: does the host's part for the game scene with the engine stand-in. It builds the
// objects the scene holds, lets the arrow swing, shoots, then opens the level-end red packet.
// Usage: dotnet run --project example -- [swing seconds, default 1] [level, default 1]
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

float swingSeconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 1;
int level = args.Length > 1 ? int.Parse(args[1]) : 1;

T Child<T>(GameObject parent, string name) where T : Component
{
    var child = new GameObject(name);
    child.transform.SetParent(parent.transform);
    return child.AddComponent<T>();
}

// The game scene.
new GameObject("GameSceneCanvas");
new GameObject("Player") { tag = "Player" }.AddComponent<Animator>();
var ball = new GameObject("Ball") { tag = "Ball" };
ball.AddComponent<BallMoveScript>();
new GameObject("Target").transform.position = new Vector3(0, 0, 20);
var controller = new GameObject("GameController");
controller.AddComponent<AudioSource>();
controller.AddComponent<AudioSourceFootBallScript>().clips = new[]
{
    new AudioClip { name = "none" }, new AudioClip { name = "perfect" }, new AudioClip { name = "kick" }, new AudioClip { name = "ball" }
};
controller.AddComponent<GameControllerScript>();
var pointer = new GameObject("Pointer").AddComponent<PointerMoveScript>();

// Swing, shoot, and let the ball fly.
PlayerLoop.Run(swingSeconds);
float angle = MyToolsScript.Instance.GetInspectorRotationValueMethod(pointer.transform).y;
pointer.PlayGame();
PlayerLoop.Run(2);
var game = GameControllerScript.Instance;
Console.WriteLine("angle " + angle.ToString("0.00", CultureInfo.InvariantCulture) + ", perfect streak " + game.attackPerfect
    + ", bonus " + game.upGolde.ToString(CultureInfo.InvariantCulture) + ", ball at " + ball.transform.position);

// The level end opens its red packet screen, and counts it.
game.LevelNum = level;
GameControllerScript.CreatRedPackageGetMoneyCount += 1;
var canvas = new GameObject("LevelRedPackageCanvas");
var award = Child<LevelRedPackageAwardScript>(canvas, "LevelRedPackage");
award.showMoney_Text = Child<Text>(canvas, "MoneyText");
award.showGetAward_Text = Child<Text>(canvas, "AwardText");
award.showHaveMoney_Text = Child<Text>(canvas, "TotalText");
award.continueGmae_Sprite = new Sprite { name = "continue" };
award.gotoGetMoney_Image = Child<Image>(canvas, "GoGetMoneyImage");
award.goGetMoney_Button = Child<Button>(canvas, "GoGetMoneyButton");
award.backPage_Button = Child<Button>(canvas, "BackButton");
award.showGetMoneyRecord_Button = Child<Button>(canvas, "RecordButton");
PlayerLoop.Run(0);
Console.WriteLine("level " + level + ": award " + award.showGetAward_Text.text + ", " + award.showHaveMoney_Text.text);

award.backPage_Button.onClick.Invoke();
PlayerLoop.Run(0);
Console.WriteLine("back: the red packet screen " + (GameObject.Find("LevelRedPackageCanvas") == null ? "closed" : "stays open"));
