/*
 * Drives the main menu, the options popup, the language word lookup and the share buttons through
 * the shared Play commands. Each result is read back from PlayerPrefs, from the active objects, or
 * from text that a command wrote to the console and Output captured.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuStartsQuitsAndAsksTheAdServiceForMoreGames()
    {
        // Escape is pressed while the options popup is open, and the quit popup is not expected to
        // appear.
        Run("click Menu Options_button", "key Escape");
        Assert.Null(Obj("QuitPopup"));
        // The one-second wait lets the options popup close before Escape can open the quit popup.
        Run("click OptionsPopup back_", "wait 1", "key Escape");
        Assert.True(Obj("QuitPopup").activeSelf);
        Assert.Null(Obj("MainMenuItems"));
        Assert.Contains("more-games page was asked for", Output("click Menu more_button"));
        Run("click Menu Start_button");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void OptionsToggleAndSaveSoundAndGraphicsAndSwapTheLanguage()
    {
        PlayerPrefs.SetInt("selected language", 1);
        // Starting from language 1, each click toggles its setting once and saves it: vol and
        // graphics become 1.
        Run("click Menu Options_button", "click OptionsPopup Vol_", "click OptionsPopup graphics_");
        Assert.True(Obj("Sounds").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("vol"));
        Assert.Equal(1, PlayerPrefs.GetInt("graphics"));
        Assert.NotNull(Obj("High"));
        // A second Vol_ click turns the sound back off, and Language_ moves the selection from 1
        // to 2.
        Run("click OptionsPopup Vol_", "click OptionsPopup Language_");
        Assert.False(Obj("Sounds").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("vol"));
        Assert.Equal(2, PlayerPrefs.GetInt("selected language"));
        Assert.NotNull(Obj("Lang2"));
        Run("click OptionsPopup back_", "wait 1");
        // After the switch to language 2, the lookup returns that language's word for Cat.
        Assert.Equal("Chat", Find<xmllanguage>().GetLanguageWord("Cat"));
        Assert.True(Obj("MainMenuItems").activeSelf);
        Assert.Null(Obj("OptionsPopup"));
    }

    [Fact]
    public void TheSelectedLanguagesWordsAndMissingWordsRecorded()
    {
        xmllanguage words = Find<xmllanguage>();
        Assert.Equal("Dog", words.GetLanguageWord("Dog"));
        Assert.Equal("not found", words.GetLanguageWord("Unicorn"));
        // A word that is not found is appended with a newline to a file whose name begins with a
        // space.
        Assert.Equal("Unicorn\n", File.ReadAllText(Application.dataPath + "/AllObjectsNames/ UnTranslatedWords.txt"));
        Directory.Delete(Application.dataPath + "/AllObjectsNames", true);
        // The lookup still returns not found after the folder for the missing-word file has been
        // deleted.
        Assert.Equal("not found", words.GetLanguageWord("Unicorn"));
        PlayerPrefs.SetInt("selected language", 8);
        // Setting the key alone does not change the language: Select_Language_ must be called to
        // reload the words.
        words.Select_Language_();
        Assert.Equal("\uFE90\uFEE0\uFEDB", words.GetLanguageWord("Dog"));
        Assert.Equal("\uFE94\uFEC4\u064E\u0651\uFED7\u0650", words.GetLanguageWord("Cat"));
        words.tashkeel = false;
        // Clearing tashkeel changes the string returned for the same word.
        Assert.Equal("\uFE94\uFEC4\uFED7", words.GetLanguageWord("Cat"));
    }

    [Fact]
    public void FacebookBuildsAndOpensTheShareAndLikeAddresses()
    {
        // The three clicks write their OpenURL lines to the console, so all three are captured in
        // one string and checked one by one.
        string opened = Output("click Facebook facebook_share", "click Facebook share_Image", "click Facebook FacebookLike");
        Assert.Contains("OpenURL: https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER&caption=Good3&description=Good2", opened);
        Assert.Contains("OpenURL: https://www.facebook.com/sharer/sharer.php?u=http://classroomclipart.com/images/gallery/Clipart/Animals/Cat_Clipart/cat-kitten-910.jpg&caption=Good3", opened);
        Assert.Contains("OpenURL: https://www.facebook.com/Sample-Games-Page/", opened);
    }
}
