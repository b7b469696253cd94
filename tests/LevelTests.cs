/*
 * Checks the level select screen by seeding saved progress through PlayerPrefs, loading a scene by
 * index and then reading the objects, sprites and texts it shows. Each test writes its keys before
 * it calls Run with a load, and the screen reads them while that scene starts. The tests cover
 * progress and crowns, rank and total stars, the one-time hint offer, the fade that holds back
 * input, and star costs that lock levels.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Reads the sprite name from the Image on the named object, which is how the crown states are
    /// compared.
    /// </summary>
    private static string Sprite(string name) => Obj(name).GetComponent<Image>().sprite.name;

    [Fact]
    public void LevelScreenShowsProgressCrownsRankAndStarsAndOffersHintsOnce()
    {
        PlayerPrefs.SetInt("TotalScore", 250000);
        PlayerPrefs.SetFloat("star value11", 5);
        PlayerPrefs.SetFloat("star value12", 5);
        PlayerPrefs.SetFloat("star value13", 2);
        // The four stored values add up to 15.5, and the test expects the TotalStars text to read
        // 15.
        PlayerPrefs.SetFloat("star value101", 3.5f);
        Run("load 2");
        Assert.Equal("80", TextOf("Progress"));
        Assert.Equal(new[] { "crown_bronze", "crown_silver", "crown_empty" }, new[] { Sprite("Crown1"), Sprite("Crown2"), Sprite("Crown3") });
        Assert.Equal("3", TextOf("Rank"));
        Assert.Equal(250000f / 300000, Obj("RankBar").GetComponent<Image>().fillAmount);
        Assert.Equal("15", TextOf("TotalStars"));
        Assert.NotNull(Obj("HintIcon"));
        Run("wait 1");
        // GameObject.Find returns null for both a destroyed and an inactive object, so this only
        // checks that the icon is no longer active after one second.
        Assert.Null(Obj("HintIcon"));
        Run("click LevelScreen next_level", "click LevelScreen next_level");
        Assert.Equal("2", TextOf("Scene"));
        Assert.Equal("0", TextOf("Progress"));
        Run("wait 0.5", "click LevelScreen prev_level", "click LevelScreen buy_hint");
        Assert.Equal("1", TextOf("Scene"));
        Assert.Equal("Get more Hints", TextOf("RewardText"));
        // The text is overwritten by hand so that the second buy_hint click can be seen to leave
        // the reward popup alone.
        Obj("RewardText").GetComponent<Text>().text = "shown";
        Run("click LevelScreen buy_hint");
        Assert.Equal("shown", TextOf("RewardText"));
    }

    [Fact]
    public void TheFadeBlocksAndFadesTheCanvasUntilItIsDisabled()
    {
        Run("load 2");
        CanvasGroup group = Obj("LevelScreen").GetComponent<CanvasGroup>();
        Assert.False(group.interactable);
        // The canvas alpha is expected to track one minus the fade sprite's alpha, within a
        // tolerance of 0.051 on each sampled frame.
        Assert.Equal(1 - Obj("Fade").GetComponent<SpriteRenderer>().color.a, group.alpha, 0.051);
        Assert.Contains("takes no input", Output("click LevelScreen next_level"));
        Run("wait 1");
        Assert.Null(Obj("Fade"));
        Assert.True(group.interactable);
        Assert.Equal(1, group.alpha);
    }

    [Fact]
    public void LevelsCostingMoreStarsThanTheSceneHoldsAreLocked()
    {
        PlayerPrefs.SetFloat("star value10", 2);
        Run("load 3");
        Assert.True(Obj("Level3").GetComponent<Collider2D>().enabled);
        Assert.False(Obj("Level4").GetComponent<Collider2D>().enabled);
        Assert.Null(Obj("Stars4"));
        // The positions are compared through ToString, so the check follows Vector3's string
        // rounding and not exact floats.
        Assert.Equal(new Vector3(2.13f, 1.11f, -1).ToString(), Obj("Lock4").transform.position.ToString());
        Assert.Null(Obj("Lock1"));
        Run("click LevelSelect level_04");
        // With 2 stars stored, clicking the locked level shows 3 in the popup and the loaded scene
        // stays at 3.
        Assert.Equal("3", TextOf("score_popup(Clone)"));
        Assert.Equal(3, Application.loadedLevel);
        Run("click LevelSelect level_02");
        Assert.Equal(5, Application.loadedLevel);
        // One more star under a second key brings the total to 3, after which the same click opens
        // level 4.
        PlayerPrefs.SetFloat("star value11", 1);
        Run("load 3", "click LevelSelect level_04");
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void ASceneWhosePreviousSceneLacksHalfItsStarsHasItsFirstLevelLocked()
    {
        PlayerPrefs.SetInt("LastOpenedScene", 3);
        PlayerPrefs.SetFloat("star value21", 5);
        PlayerPrefs.SetFloat("star value22", 2);
        Run("load 3");
        // The previous scene holds 5 + 2 = 7 stars here, and its first level stays locked.
        Assert.False(Obj("Level1").GetComponent<Collider2D>().enabled);
        Run("click Lock1 call_function");
        Assert.Equal("0", TextOf("score_popup(Clone)"));
        // Adding 0.5 brings it to 7.5, and the lock is gone after a reload.
        PlayerPrefs.SetFloat("star value23", 0.5f);
        Run("load 3");
        Assert.Null(Obj("Lock1"));
    }
}
