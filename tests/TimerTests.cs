/*
 * Tests the two countdowns that lock reward buttons. Both take a start-time string, which
 * RunSecondsAfterStart sets a given number of seconds back from the clock before running a frame.
 * The task button counts two minutes from the ButtonTimerTask preference, and only for task 1. The
 * text timer counts MaxMinute minutes from StartDownTimer, then unlocks its button and calls
 * actionTime.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimerTests : SceneTest
{
    private (Button button, GameObject background, Text text) BuildTaskButton(int taskId)
    {
        var task = Make("Task");
        // This is the task id the button's countdown checks; with id 2 there is no countdown.
        task.AddComponent<TaskIDScript>().ID = taskId;
        var button = Add<Button>("RewardButton", Make("Item", task));
        var timer = Make("Timer", button.gameObject);
        var background = Make("DownTimeBGImage", timer);
        var text = Add<Text>("Text", background);
        timer.AddComponent<DownTImeButtonScript>();
        return (button, background, text);
    }

    private static void StartButtonTimer(int secondsAgo)
    {
        RunSecondsAfterStart(secondsAgo, start => PlayerPrefs.SetString("ButtonTimerTask", start));
    }

    [Fact]
    public void TaskButtonCountsDownTwoMinutesThenUnlocksEvenIfFramesSkipTheEnd()
    {
        var (button, background, text) = BuildTaskButton(1);
        StartButtonTimer(75);
        // 75 seconds in shows 44, one below the 45 left: the figure is 119 minus the elapsed
        // seconds, just as 55 seconds in shows 01 : 04.
        Assert.Equal("00 : 44", text.text);
        Assert.False(button.enabled);
        Assert.True(background.activeSelf);

        // At 119 seconds it already unlocks, deletes the preference and hides the background.
        StartButtonTimer(119);
        Assert.True(button.enabled);
        Assert.False(PlayerPrefs.HasKey("ButtonTimerTask"));
        Assert.False(background.activeSelf);

        // A start 120 or 300 seconds back still unlocks, rather than waiting for an exact zero.
        StartButtonTimer(120);
        Assert.Equal("00 : 00", text.text);
        Assert.False(PlayerPrefs.HasKey("ButtonTimerTask"));
        StartButtonTimer(75);
        StartButtonTimer(300);
        Assert.True(button.enabled);
        Assert.False(PlayerPrefs.HasKey("ButtonTimerTask"));
    }

    private (DownTimerTextScript timer, Button button) BuildTimerText()
    {
        var button = Add<Button>("RewardButton");
        var timer = Add<DownTimerTextScript>("DownTimer", button.gameObject);
        Add<Text>("Text", timer.gameObject);
        return (timer, button);
    }

    [Fact]
    public void CountdownTextLocksTheButtonUntilTimeIsUpThenCallsActionOnce()
    {
        var (timer, button) = BuildTimerText();
        int calls = 0;
        timer.actionTime = () => calls++;
        timer.MaxMinute = 60;
        RunSecondsAfterStart(125, start => timer.StartDownTimer = start);
        // 125 seconds into 60 minutes leaves 3475 seconds, 57:55, shown one second lower as on the
        // task button.
        Assert.Equal("57:54后领取奖励", timer.showDownText.text);
        Assert.False(button.enabled);

        RunSecondsAfterStart(3600, start => timer.StartDownTimer = start);
        // Half a second past the end lets the timer finish: it enables the button, deactivates
        // itself and calls actionTime once.
        PlayerLoop.Run(0.5f);
        Assert.True(button.enabled);
        Assert.False(timer.gameObject.activeSelf);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void CountdownTextsPadEachFieldAndOnlyTheHourTimerSaysWhen()
    {
        var (timer, _) = BuildTimerText();
        timer.MaxMinute = 60;
        RunSecondsAfterStart(3545, start => timer.StartDownTimer = start);
        Assert.Equal("00:54后领取奖励", timer.showDownText.text);
        RunSecondsAfterStart(3595, start => timer.StartDownTimer = start);
        Assert.Equal("00:04后领取奖励", timer.showDownText.text);
        timer.MaxMinute = 2;
        RunSecondsAfterStart(55, start => timer.StartDownTimer = start);
        // With MaxMinute 2 the text has no suffix.
        Assert.Equal("59:04", timer.showDownText.text);

        var (_, _, text) = BuildTaskButton(1);
        StartButtonTimer(55);
        Assert.Equal("01 : 04", text.text);
    }

    [Fact]
    public void TaskButtonOfAnotherTaskTypeKeepsNoCountdown()
    {
        var (button, _, text) = BuildTaskButton(2);
        StartButtonTimer(75);
        // For task 2 the text is never written and the button stays enabled.
        Assert.Null(text.text);
        Assert.True(button.enabled);
    }
}
