/*
 * Plays the numbers round in scene 5, where the 121 numbered tiles must be tapped in order against
 * a timer. The tests check scoring and timer refills, losing on timeout, winning and saving
 * TotalScore, and the pause popup's resume, options, restart and menu paths.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NumbersRoundTests : Play
{
    private static Blink BlinkOf(string shown) => Host.Find(shown).GetComponent<Blink>();

    [Fact]
    public void TargetScoresRefillsTheTimerAndTakesNoSecondTap()
    {
        Run("load 5");
        // The tile texts are sorted as numbers, so the check holds wherever each number lands on
        // the board but needs each of 1 to 121 exactly once.
        Assert.Equal(Enumerable.Range(1, 121).Select(n => n.ToString()), Find<initialize_numbers>().list_numbers.Select(t => t.text).OrderBy(int.Parse));
        Run("wait 3", "tap 1");
        Assert.Equal(100, Find<main_Handler>().score);
        Assert.Equal("2", TextOf("Target"));
        Assert.True(Find<time_bar>().currenttime > 14.5f);
        Assert.Contains("takes no tap", Output("tap 1"));
        // Tapping a number other than the target leaves the score and target unchanged.
        Run("tap 7");
        Assert.Equal(100, Find<main_Handler>().score);
        Assert.Equal("2", TextOf("Target"));
    }

    [Fact]
    public void TimerRunningOutLosesAndBlinksTheTargetThreeTimes()
    {
        Run("load 5", "wait 16");
        Assert.True(Obj("LostPopup").activeSelf);
        // The tile for the missed target is expected to be set to blink 3 times.
        Assert.Equal(3, BlinkOf("1").limit_count);
        Assert.Equal(Game_States.LostPopup, Find<main_Handler>().GetGameState());
    }

    [Fact]
    public void AllFoundWinsAndAddsTheScoreToTotalScore()
    {
        PlayerPrefs.SetInt("TotalScore", 50);
        Run("load 5");
        for (int n = 1; n <= 121; n++)
            Run("tap " + n);
        Assert.True(Obj("WinPopup").activeSelf);
        // Each correct tap scores 100, so 121 taps give 12100, and this is added to the stored 50
        // to make 12150.
        Assert.Equal(12150, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void PauseFreezesTheBarAndThePopupResumesRestartsAndLeaves()
    {
        Run("load 5", "key Escape");
        Assert.True(Obj("PausePopup").activeSelf);
        float left = Find<time_bar>().currenttime;
        Run("wait 2");
        // The bar does not move over two seconds while paused, and it moves again after resume.
        Assert.Equal(left, Find<time_bar>().currenttime);
        Run("click PausePopup resume");
        Assert.Equal(Game_States.none, Find<main_Handler>().GetGameState());
        Assert.True(Find<time_bar>().currenttime < left);
        Run("click MainHandler Pause", "click PausePopup Options_");
        Assert.True(Obj("OptionsPopup").activeSelf);
        Assert.Null(Obj("PausePopup"));
        // Back from options returns to the pause popup, so restart can be clicked there without
        // pressing Escape again.
        Run("click OptionsPopup back_", "wait 1", "click PausePopup restart");
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal("1", TextOf("Target"));
        Run("key Escape", "click PausePopup Main_Menu");
        Assert.Equal(1, Application.loadedLevel);
    }
}
