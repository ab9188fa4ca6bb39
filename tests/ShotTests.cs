/*
 * Tests the kick: the swinging arrow, the ball's flight, and how the shot angle maps to bend and
 * perfect-shot rewards. Shoot places a new arrow, fixes its yaw and calls PlayGame. It then
 * measures the flight between 0.8 and 1.0 seconds, which is after launch. The tests read that bend
 * and the controller's streak and bonus.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ShotTests : SceneTest
{
    /// <summary>A new arrow at this angle shoots; returns the ball's sideways bend (its x per 20 ahead).</summary>
    private int Shoot(float angle)
    {
        var ball = GameObject.FindGameObjectWithTag("Ball");
        var pointer = Add<PointerMoveScript>("Pointer");
        PlayerLoop.Run(0);
        // Euler angles come back in the range 0 to 360, so a negative angle is set as the angle
        // plus 360.
        pointer.transform.localEulerAngles = new Vector3(0, angle < 0 ? angle + 360 : angle, 0);
        pointer.PlayGame();
        PlayerLoop.Run(0.8f);
        var launched = ball.transform.position;
        PlayerLoop.Run(0.2f);
        Object.Destroy(pointer.gameObject);
        var flight = ball.transform.position - launched;
        // The bend is the sideways distance per 20 of forward travel, rounded: a flight of 0.5
        // sideways per 10 ahead gives 1.
        return (int)Math.Round(20 * flight.x / flight.z);
    }

    [Fact]
    public void ArrowSwingsAndPlayGameLaunchesTheBallBeforeTheKickEnds()
    {
        var ball = BuildGameScene();
        var player = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        // A 3-second Idle state keeps the player animating while the arrow swings.
        player.stateLengths["Idle"] = 3;
        player.Play("Idle");
        var pointer = Add<PointerMoveScript>("Pointer");
        float least = 0, most = 0;
        for (int frame = 0; frame < 300; frame++)
        {
            PlayerLoop.Run(0);
            float angle = MyToolsScript.Instance.GetInspectorRotationValueMethod(pointer.transform).y;
            least = Math.Min(least, angle);
            most = Math.Max(most, angle);
        }
        // Over 300 frames the arrow swings to about 33 degrees each way.
        Assert.InRange(least, -34f, -32f);
        Assert.InRange(most, 32f, 34f);

        pointer.PlayGame();
        PlayerLoop.Run(0.75f);
        // At 0.75 seconds the ball is still at the origin; by 0.85 it has moved and the arrow is
        // gone.
        Assert.Equal(Vector3.zero, ball.transform.position);
        PlayerLoop.Run(0.1f);
        Assert.NotEqual(0, ball.transform.position.z);
        Assert.True(pointer == null);
    }

    [Fact]
    public void BallFliesTowardTheTargetBentByTheDirectionWhileFootBallMove()
    {
        var ball = BuildGameScene().GetComponent<BallMoveScript>();
        GameControllerScript.Instance.FootBallMove = true;
        ball.StarBallMove(new Vector3(0, 0, 10), 0.5f, 3);
        PlayerLoop.Run(1);
        // After one second the ball is halfway to a target 10 ahead, 5 forward, with 0.5 sideways.
        Assert.Equal(0.5f, ball.transform.position.x, 3);
        Assert.Equal(5f, ball.transform.position.z, 3);

        GameControllerScript.Instance.FootBallMove = false;
        // With FootBallMove off, another second leaves z where it was.
        PlayerLoop.Run(1);
        Assert.Equal(5f, ball.transform.position.z, 3);
    }

    [Fact]
    public void AngleSizeGivesSixDirectionsWithExactlyThreeDegreesNotPerfect()
    {
        BuildGameScene();
        var bends = new[] { 2f, 3f, -10f, 16f, 22f, 30f }.Select(Shoot).ToArray();
        // 2 degrees flies straight, 3 bends by -1, -10 by -2, and 16, 22 and 30 bend by 1, 2 and
        // 3.
        Assert.Equal(new[] { 0, -1, -2, 1, 2, 3 }, bends);
    }

    [Fact]
    public void PerfectShotsRaiseStreakAndBonusWithEffectsUntilAMissResetsThem()
    {
        var ball = BuildGameScene();
        var bonuses = Enumerable.Range(0, 6).Select(shot => { Shoot(1); return GameControllerScript.Instance.upGolde; }).ToArray();
        // Each perfect shot at 1 degree adds 0.3 to upGolde until it reaches 1.5 on the fifth,
        // while the streak keeps counting to 6.
        Assert.Equal(new[] { 0.3f, 0.6f, 0.9f, 1.2f, 1.5f, 1.5f }, bonuses);
        Assert.Equal(6, GameControllerScript.Instance.attackPerfect);
        Assert.NotNull(GameObject.Find("GameSceneCanvas").transform.Find("perfect5(Clone)"));
        Assert.NotNull(ball.transform.Find("EffectTuoWei(Clone)"));
        Assert.NotNull(GameObject.Find("EffectXuLi(Clone)"));

        Shoot(5);
        // A shot at 5 degrees is not perfect, and it zeroes both the streak and the bonus.
        Assert.Equal(0, GameControllerScript.Instance.attackPerfect);
        Assert.Equal(0, GameControllerScript.Instance.upGolde);
    }
}
