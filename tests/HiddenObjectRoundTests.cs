/*
 * Plays the hidden-object round of build index 4 through scripted loads, taps, presses, clicks and
 * waits. It then checks the outcome the GameManager reports, the popups, the slot names and the
 * values stored in PlayerPrefs. Five names show at once: Cat, Dog, Apple, Ball and Book. Clock,
 * Key and Lamp wait in reserve and fill freed slots in that order. The round starts with 20
 * clicks, and each found object adds 100 to the score.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HiddenObjectRoundTests : Play
{
    private static GameManager Game => Find<GameManager>();

    private static void TapAll() => Run(Scenes.HiddenObjects.Select(name => "tap " + name).ToArray());

    [Fact]
    public void AllFoundWinsWithStarsAndTotalScoreStored()
    {
        // Stars stored under other keys beforehand; the win writes only star value11, and the
        // total is the round's own 800, eight finds at 100 each.
        PlayerPrefs.SetFloat("star value12", 5);
        PlayerPrefs.SetFloat("star value13", 2);
        Run("load 4");
        Assert.Equal(new[] { "Cat", "Dog", "Apple", "Ball", "Book" }, Enumerable.Range(1, 5).Select(i => TextOf("Name" + i)));
        TapAll();
        Assert.Equal(TriggeredAction.Game_Won, Game.GetTriggeredAction());
        Assert.True(Obj("WinPopup").activeSelf);
        Assert.Equal(3f, PlayerPrefs.GetFloat("star value11"));
        Assert.Equal(800, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("0", TextOf("Remaining"));
        Assert.True(Obj("CrownBronze").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("CrownBronze1", -1));
    }

    [Fact]
    public void TheLastClickFindingTheLastObjectWinsAndKeepsTheBestStars()
    {
        PlayerPrefs.SetFloat("star value11", 1);
        Run("load 4");
        // Eight clicks for the eight objects TapAll taps, so the final tap uses the last click and
        // finds the last object at once; the round must count that as a win.
        Game.clicks_allowed = 8;
        TapAll();
        Assert.Equal(TriggeredAction.Game_Won, Game.GetTriggeredAction());
        Assert.Equal(1f, PlayerPrefs.GetFloat("star value11"));
    }

    [Fact]
    public void ClicksUsedUpLoseAndShowUnderSix()
    {
        Run("load 4", "tap Cat");
        // With 19 clicks left the counter is not shown yet.
        Assert.Null(Obj("Clicks"));
        // 20 clicks to start: the tap on Cat and these 14 misses use 15, leaving 5, the first
        // count under six and so the first one shown.
        Run(Enumerable.Repeat("tap Background", 14).ToArray());
        Assert.Equal("5", TextOf("Clicks"));
        // Five more misses use up the last clicks.
        Run(Enumerable.Repeat("tap Background", 5).ToArray());
        Assert.Equal(TriggeredAction.Game_Lost, Game.GetTriggeredAction());
        Assert.True(Obj("LostPopup").activeSelf);
        // Only Cat was found, so the total is 100 and no stars are stored.
        Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
        Assert.False(PlayerPrefs.HasKey("star value11"));
        // After the loss a tap no longer finds an object.
        Run("tap Dog");
        Assert.NotNull(Obj("Dog"));
    }

    [Fact]
    public void AFoundSlotTakesTheNextObjectThenIsClearedOnceTheReserveIsEmpty()
    {
        // Clock is still in reserve, so tapping it finds nothing.
        Run("load 4", "tap Clock");
        Assert.NotNull(Obj("Clock"));
        Run("tap Cat", "tap Dog", "tap Apple");
        // The three freed slots took the reserve in order: Clock, Key, Lamp.
        Assert.Equal(new[] { "Clock", "Key", "Lamp", "Ball", "Book" }, Enumerable.Range(1, 5).Select(i => TextOf("Name" + i)));
        Run("tap Ball");
        // With the reserve empty, Ball's slot is blanked instead of refilled.
        Assert.Equal("", TextOf("Name4"));
        Run("tap Clock");
        Assert.Null(Obj("Clock"));
        // Cat, Dog, Apple, Ball and Clock found leaves Key, Lamp and Book: 3.
        Assert.Equal("3", TextOf("Remaining"));
    }

    [Fact]
    public void ANullObjectInReserveOnlyClearsTheFreedSlot()
    {
        Run("load 4");
        // Index 5 is the first reserve entry after the five shown ones, so Cat's freed slot gets
        // nothing and Dog's slot takes the next entry, Key.
        Find<ObjectsInitializer>().Hidden_objects[5] = null;
        Run("tap Cat", "tap Dog");
        Assert.Equal(new[] { "", "Key" }, new[] { TextOf("Name1"), TextOf("Name2") });
    }

    [Fact]
    public void WithNoClicksTextTheScoreStillShowsAndTheEndZeroesTheShadow()
    {
        Run("load 4");
        // Without the clicks text the round must still update the score and zero the shadow text.
        Find<GamePlayInfoUpdate>().clicks = null;
        TapAll();
        Assert.Equal("800", TextOf("Score"));
        Assert.Equal("0", Find<GamePlayInfoUpdate>().Shadow_click.text);
    }

    [Fact]
    public void SilhouettesListBlackShapesScaledToTheirLongerSideAndGiveNoNameHint()
    {
        Application.LoadLevel(4);
        // The level loads at the end of this frame, so its scripts are woken but not started, and
        // DisplayType is set before their Start runs.
        Engine.Frame(Host.FrameTime);
        Find<hidden_object_name_UI_test>().DisplayType = DisplayTypess.silhouette;
        // Finding Dog frees slot 2 for Clock; in silhouette mode pressing an entry leaves the name
        // hint at its hidden height of -300.
        Run("wait 0.1", "tap Dog", "press Name1");
        Image first = Obj("Silhouette1").GetComponent<Image>();
        Assert.Equal("cat", first.sprite.name);
        Assert.Equal(Color.black.ToString(), first.color.ToString());
        Assert.Equal(new Vector3(0.5f, 1, 0.5f).ToString(), first.transform.localScale.ToString());
        Assert.Equal("clock", Obj("Silhouette2").GetComponent<Image>().sprite.name);
        Assert.Equal(-300, Obj("NameHint").transform.position.y);
    }

    [Fact]
    public void PressingAnEntryShowsItsNameSizedAtItsHeightForTwoSeconds()
    {
        Run("load 4", "press Name2");
        Assert.Equal("Dog", TextOf("HintText"));
        // The hint sits at the height of the second entry, and its background is the text's width
        // plus 10.
        Assert.Equal(100, Obj("NameHint").transform.position.y);
        Assert.Equal(Obj("HintText").GetComponent<Text>().preferredWidth + 10, ((RectTransform)Obj("HintBackground").transform).sizeDelta.x);
        Assert.Equal(1, Obj("NameHint").GetComponent<Animator>().GetInteger("State"));
        // After 2.5 s, past the two seconds, the animator state drops back to 0, though the hint
        // keeps its place until release.
        Run("wait 2.5");
        Assert.Equal(0, Obj("NameHint").GetComponent<Animator>().GetInteger("State"));
        Run("release Name2");
        Assert.Equal(-300, Obj("NameHint").transform.position.y);
    }

    [Fact]
    public void HintsPointOutUnfoundObjectsUntilTheLastIconThenTheButtonStaysOff()
    {
        Run("load 4", "tap Cat", "click HintButton hint_button");
        // Of three hint icons the third is used, and Dog, the first unfound object, blinks.
        Assert.Null(Obj("HintIcon3"));
        Assert.True(Obj("Dog").GetComponent<Blink>().check_start_blink);
        Assert.True(Obj("HintButton").GetComponent<Button>().interactable);
        // The two remaining hints use icons 2 and 1, then the button turns off and a further click
        // is refused.
        Run("click HintButton hint_button", "click HintButton hint_button");
        Assert.Null(Obj("HintIcon1"));
        Assert.False(Obj("HintButton").GetComponent<Button>().interactable);
        Assert.Contains("takes no input", Output("click HintButton hint_button"));
    }

    [Fact]
    public void PauseFreezesTheRoundAndResumeGivesTheButtonBack()
    {
        Run("load 4", "click PauseButton pause_button");
        Assert.True(Obj("PauseMenu").activeSelf);
        Assert.False(Obj("PauseButton").GetComponent<Button>().interactable);
        // While paused the tap neither finds Cat nor costs a click.
        Run("tap Cat");
        Assert.NotNull(Obj("Cat"));
        Assert.Equal(20, Game.GetRemainingClicks());
        // Resume closes the menu only after more than half a second.
        Run("click PauseMenu resume", "wait 0.5");
        Assert.NotNull(Obj("PauseMenu"));
        Run("wait 0.5");
        Assert.Null(Obj("PauseMenu"));
        Assert.True(Obj("PauseButton").GetComponent<Button>().interactable);
        Run("tap Cat");
        Assert.Equal("100", TextOf("Score"));
        Run("click PauseButton pause_button", "click PauseMenu Options_", "wait 1");
        Assert.True(Obj("OptionsPopup").activeSelf);
        Run("click OptionsPopup back_", "wait 1");
        // With the round already won, resume leaves the pause menu open.
        Game.SetTriggeredAction(TriggeredAction.Game_Won);
        Run("click PauseMenu resume", "wait 1");
        Assert.True(Obj("PauseMenu").activeSelf);
        // Restart reloads the round, so Cat is back.
        Run("click PauseMenu restart", "wait 1");
        Assert.NotNull(Obj("Cat"));
        Run("click PauseButton pause_button", "click PauseMenu Main_Menu", "wait 1");
        // The main menu is build index 1.
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void BarBackToNormalStateRestoresTheBar()
    {
        Run("load 4");
        AnimationOnDisable reset = Find<AnimationOnDisable>();
        // The bar is moved out of its normal state in every value the reset restores.
        reset.bar.fillAmount = 0.7f;
        reset.bar.color = new Color(1, 1, 1, 0.2f);
        reset.BarAnimator.SetBool("Disable", true);
        reset.transform.localPosition = new Vector3(4, 5, 0);
        reset.transform.eulerAngles = new Vector3(0, 0, 30);
        Run("click Bar BarBackToNormalState");
        Assert.Equal(0, reset.bar.fillAmount);
        Assert.Equal(1, reset.bar.color.a);
        Assert.False(reset.BarAnimator.GetBool("Disable"));
        Assert.Equal(Vector3.zero.ToString(), reset.transform.localPosition.ToString());
        Assert.Equal(Vector3.zero.ToString(), reset.transform.eulerAngles.ToString());
    }
}
