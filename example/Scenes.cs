// The game's scenes and prefabs as the Unity editor would hold them: the objects, their components and
// the inspector values and links the scripts read. Art is a blank placeholder sprite.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name becomes a child of Objects with a sprite of the lower-case name; there are eight
    /// of them against five Name labels in the round's list.
    /// </summary>
    public static readonly string[] HiddenObjects = { "Cat", "Dog", "Apple", "Ball", "Book", "Clock", "Key", "Lamp" };

    /// <summary>
    /// Indexes 1 to 5 build the menu, the level screen, the level select and the two rounds; any
    /// other index logs an error and builds nothing.
    /// </summary>
    public static void Build(int index)
    {
        switch (index)
        {
            case 1: MainMenu(); break;
            case 2: LevelScreen(); break;
            case 3: LevelSelect(); break;
            case 4: HiddenObjectRound(); break;
            case 5: NumbersRound(); break;
            default: Debug.LogError("no scene at build index " + index); break;
        }
    }

    /// <summary>
    /// Prefabs the scripts load by name, such as score_popup, which Scene_Manager passes to
    /// Resources.Load; each is built once here.
    /// </summary>
    public static void AddPrefabs()
    {
        Engine.AddPrefab("Found_image_circle", Sprited(Node("Found_image_circle"), "found_circle"));
        GameObject scorePopup = Node("score_popup");
        // Scene_Manager.enable_unlock_info writes the lock's number into this TextMesh, so the
        // prefab must have one.
        scorePopup.AddComponent<TextMesh>();
        Engine.AddPrefab("score_popup", scorePopup);
        Engine.AddPrefab("behavior_analyzer", Node("behavior_analyzer"));
        GameObject reward = Node("Reward_PopUp", null, true);
        GameObject panel = Node("Panel", reward, true);
        // RewardPopUp sits on the Panel child rather than on the root, and its text label is made
        // under the panel.
        panel.AddComponent<RewardPopUp>().reward_text = Label("RewardText", panel);
        Engine.AddPrefab("Reward_PopUp", reward);
    }

    /// <summary>
    /// ui adds a RectTransform, x and y set the local position, and active false leaves the object
    /// off from the start.
    /// </summary>
    private static GameObject Node(string name, GameObject parent = null, bool ui = false, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // The parent is set before the position, so x and y are relative to it; a null parent
        // makes a root.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    private static Text Label(string name, GameObject parent, string text = "", float y = 0, bool active = true)
    {
        // Only y is given, so labels stack vertically at x 0 of their parent.
        Text label = Node(name, parent, true, 0, y, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    private static Image Picture(string name, GameObject parent, float x = 0, float y = 0)
    {
        Image image = Node(name, parent, true, x, y).AddComponent<Image>();
        // Each picture gets a 100 by 100 sprite named after the object in lower case, which show
        // prints as sprite=.
        image.sprite = new Sprite(name.ToLowerInvariant(), 100, 100);
        return image;
    }

    private static GameObject Sprited(GameObject go, string sprite, float width = 100, float height = 100)
    {
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite, width, height);
        return go;
    }

    private static GameObject Canvas(string name)
    {
        // Every canvas gets a CanvasGroup, which Host.TakesInput checks on the way up from a
        // clicked button, and an 800 by 600 size.
        GameObject canvas = Node(name, null, true);
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasGroup>();
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(800, 600);
        return canvas;
    }

    private static GameObject OptionsPopup(GameObject parent, GameObject menu)
    {
        // The popup starts inactive with an Animator; menu points back to whatever screen it is
        // opened from, and the six pictures fill the fields of the same names.
        GameObject popup = Node("OptionsPopup", parent, true, active: false);
        popup.AddComponent<Animator>();
        Options_popup options = popup.AddComponent<Options_popup>();
        options.menu = menu;
        options.High = Picture("High", popup).gameObject;
        options.Low = Picture("Low", popup).gameObject;
        options.Vol_on = Picture("Vol_on", popup).gameObject;
        options.Vol_off = Picture("Vol_off", popup).gameObject;
        options.Lang1 = Picture("Lang1", popup).gameObject;
        options.Lang2 = Picture("Lang2", popup).gameObject;
        return popup;
    }

    /// <summary>
    /// One inactive popup per name, each with a label showing that name, returned in the order
    /// given, so callers index them by position.
    /// </summary>
    private static GameObject[] Popups(GameObject parent, params string[] names) =>
        names.Select(name => { GameObject popup = Node(name, parent, true, active: false); Label(name + "Text", popup, name); return popup; }).ToArray();

    private static void MainMenu()
    {
        // The language object is made only when GameObject.Find finds none, so loading the menu
        // again does not add a second; its dictionary is read from dictionary.xml beside the
        // program.
        if (GameObject.Find("Set_Get_Language") == null)
            Node("Set_Get_Language").AddComponent<xmllanguage>().dictionary =
                new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dictionary.xml")));
        GameObject canvas = Canvas("Canvas");
        GameObject items = Node("MainMenuItems", canvas, true);
        Label("Title", items, "Start  Options  More games  Exit");
        // popups[0] is QuitPopup and popups[1] is RatePopup.
        GameObject[] popups = Popups(canvas, "QuitPopup", "RatePopup");
        menu_button_manager menu = Node("Menu").AddComponent<menu_button_manager>();
        menu.MainMenuItems = items;
        // The menu's options popup points back to MainMenuItems.
        menu.Options_pupup = OptionsPopup(canvas, items);
        menu.Quit_pupup = popups[0];
        menu.Rate_pupup = popups[1];
        GameObject sounds = Node("Sounds");
        sounds.AddComponent<AudioSource>();
        sounds.AddComponent<Sound_>();
        GameObject admob = Node("Admob");
        // The admob tag is how the ad object is found.
        admob.tag = "admob";
        admob.AddComponent<AdmobStandIn>();
        Node("Facebook").AddComponent<FacebookShare>();
    }

    private static void LevelScreen()
    {
        GameObject screen = Canvas("LevelScreen");
        level_screen_interface ui = screen.AddComponent<level_screen_interface>();
        ui.scene = Label("Scene", screen, y: 250);
        ui.level_progres = Label("Progress", screen, y: 200);
        ui.Level_progres_bar = Picture("ProgressBar", screen, 0, 170);
        // Crown sprites in the order empty, bronze, silver, gold.
        ui.Crowns = new[] { "crown_empty", "crown_bronze", "crown_silver", "crown_gold" }.Select(name => new Sprite(name, 50, 50)).ToArray();
        // Three crown slots; i * 60 - 120 for i = 1 to 3 puts them at x -60, 0 and 60.
        ui.Crown_place = Enumerable.Range(1, 3).Select(i => Picture("Crown" + i, screen, i * 60 - 120, 100)).ToArray();
        ui.Rank = Label("Rank", screen, y: 0);
        // Each number label has a shadow twin at the same place.
        ui.Shadow_Rank = Label("RankShadow", screen, y: 0);
        ui.score_progres_bar = Picture("RankBar", screen, 0, -30);
        ui.total_stars = Label("TotalStars", screen, y: -100);
        ui.shadow_total_stars = Label("TotalStarsShadow", screen, y: -100);
        ui.HintAnimator = Picture("HintIcon", screen, 300, -250).gameObject.AddComponent<Animator>();
        GameObject fade = Sprited(Node("Fade"), "fade");
        // Fade is a sprite that FadeOut dims and then turns off.
        fade.AddComponent<Crossfade_>();
        fade.AddComponent<FadeOut>();
    }

    private static void LevelSelect()
    {
        GameObject manager = Node("SceneManager");
        manager.AddComponent<Scene_Manager>();
        GameObject select = Node("LevelSelect");
        level_manager levels = select.AddComponent<level_manager>();
        // The scene shown is the saved LastOpenedScene, 1 when nothing is saved.
        levels.scene_no = PlayerPrefs.GetInt("LastOpenedScene", 1);
        // Scene_Level becomes 4, 5, 4, 5 and so on: even slots get the hidden-object round and odd
        // slots the numbers round, as numbered in Build.
        levels.Scene_Level = Enumerable.Range(0, 10).Select(i => i % 2 == 0 ? 4 : 5).ToArray();
        levels.levels = new SpriteRenderer[10];
        levels.stars = new GameObject[10];
        levels.Lock = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Two rows of five: x = i % 5 * 2 - 4 gives -4, -2, 0, 2, 4, and y is 1 for the first
            // five, -1 for the rest; Level7 (i = 6) sits at (-2, -1).
            GameObject level = Sprited(Node("Level" + (i + 1), select, x: i % 5 * 2 - 4, y: i < 5 ? 1 : -1), "level" + (i + 1));
            // The collider is what lets Host tap a level.
            level.AddComponent<BoxCollider2D>();
            levels.levels[i] = level.GetComponent<SpriteRenderer>();
            levels.stars[i] = Sprited(Node("Stars" + (i + 1), level, y: -0.4f), "stars");
            // Locks sit under LevelSelect at local y -10, below both rows.
            levels.Lock[i] = Sprited(Node("Lock" + (i + 1), select, y: -10), "lock");
            Action_btn_argument_call call = levels.Lock[i].AddComponent<Action_btn_argument_call>();
            // Each lock calls the SceneManager object with its level index 0 to 9 as argument.
            call.Object_to_call = manager;
            call.int_argument = i;
        }
    }

    private static void HiddenObjectRound()
    {
        // GameManager keeps its constructor values: scene 1, level 1, 20 clicks allowed.
        GameManager game = Node("GameManager").AddComponent<GameManager>();
        // The background has a collider so a tap that misses every object still lands on
        // something; it finds nothing but still uses a click.
        Sprited(Node("Background"), "room", 800, 600).AddComponent<BoxCollider2D>();
        GameObject objects = Node("Objects");
        // ObjectsInitializer gathers the ActiveObject children in its Start and passes their count
        // to GameManager.
        objects.AddComponent<ObjectsInitializer>();
        for (int i = 0; i < HiddenObjects.Length; i++)
        {
            // x = i - 4 runs from -4 to 3, y = i % 3 - 1 cycles -1, 0, 1, width is 60 + 20i and
            // height 120 - 10i: Cat is 60 by 120 at (-4, -1), Lamp 200 by 50 at (3, 0).
            GameObject hidden = Sprited(Node(HiddenObjects[i], objects, x: i - 4, y: i % 3 - 1), HiddenObjects[i].ToLowerInvariant(), 60 + 20 * i, 120 - 10 * i);
            hidden.AddComponent<BoxCollider2D>();
            hidden.AddComponent<ActiveObject>();
            // Each object needs a Blink, since HUDManager.hint_button_pressed starts one on the
            // object it picks.
            Blink blink = hidden.AddComponent<Blink>();
            blink.speed = 2;
            blink.limit_expand = 1.2f;
        }
        GameObject canvas = Canvas("Canvas");
        GameObject list = Node("List", canvas, true, -300, 0);
        hidden_object_name_UI_test names = list.AddComponent<hidden_object_name_UI_test>();
        // Five name labels 50 apart, from y 150 down to -50.
        names.names_text = Enumerable.Range(1, 5).Select(i => Label("Name" + i, list, y: 200 - 50 * i)).ToArray();
        foreach (Text entry in names.names_text)
        {
            // Each name label gets a collider so it can be tapped, and a name_in_list script.
            entry.gameObject.AddComponent<BoxCollider2D>();
            entry.gameObject.AddComponent<name_in_list>();
        }
        // Five silhouette pictures at x 80, level with the five name labels.
        names.images_list = Enumerable.Range(1, 5).Select(i => Picture("Silhouette" + i, list, 80, 200 - 50 * i).gameObject).ToArray();
        GameObject hint = Node("NameHint", canvas, true, 0, -300);
        hint.AddComponent<Animator>();
        name_hint nameHint = hint.AddComponent<name_hint>();
        nameHint.english_hint = Label("HintText", hint);
        nameHint.background_img = Picture("HintBackground", hint);
        nameHint.HintObj = (RectTransform)hint.transform;

        // Info sits under a HUD node placed at y 260 on the canvas.
        GamePlayInfoUpdate info = Node("Info", Node("HUD", canvas, true, 0, 260), true).AddComponent<GamePlayInfoUpdate>();
        GameObject infoObject = info.gameObject;
        info.score = Label("Score", infoObject);
        info.Shadow_score = Label("ScoreShadow", infoObject);
        // The click labels start inactive.
        info.click_text = Label("ClickText", infoObject, "Clicks left", active: false);
        info.shadow_click_text = Label("ClickTextShadow", infoObject, "Clicks left", active: false);
        info.clicks = Label("Clicks", infoObject, active: false);
        info.Shadow_click = Label("ClicksShadow", infoObject, active: false);
        // The click shadow's Animator starts disabled.
        info.Shadow_click.gameObject.AddComponent<Animator>().enabled = false;
        info.total_diff = Label("Total", infoObject);
        info.shadow_total_diff = Label("TotalShadow", infoObject);
        info.remaning_diff = Label("Remaining", infoObject);
        info.shadow_remaning_diff = Label("RemainingShadow", infoObject);

        GameObject pauseMenu = Node("PauseMenu", canvas, true, active: false);
        pauseMenu.AddComponent<Animator>();
        // The pause menu's options popup points back to the pause menu.
        pauseMenu.AddComponent<Pause_menu>().Options_popup = OptionsPopup(canvas, pauseMenu);
        GameObject camera = Node("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // HUDManager rides on the camera, which is tagged MainCamera, with a link to the pause
        // menu.
        camera.AddComponent<HUDManager>().pause_menu = pauseMenu;
        GameObject hintButton = Node("HintButton", canvas, true, 350, -250);
        hintButton.AddComponent<Button>();
        // Three hint icons at x 20, 40 and 60; a non-empty array is what
        // HUDManager.Initialize_buttons reads as the hint button, giving hints_left 3.
        hintButton.AddComponent<pause_and_hin_handler>().hints_no = Enumerable.Range(1, 3).Select(i => Picture("HintIcon" + i, hintButton, i * 20).gameObject).ToArray();
        GameObject pauseButton = Node("PauseButton", canvas, true, 350, 250);
        pauseButton.AddComponent<Button>();
        // An empty array is what Initialize_buttons reads as the pause button.
        pauseButton.AddComponent<pause_and_hin_handler>().hints_no = new GameObject[0];

        GameObject[] crowns = Popups(canvas, "CrownBronze", "CrownSilver", "CrownGold");
        GameObject[] ends = Popups(canvas, "WinPopup", "LostPopup");
        // Both end popups share the same three crown popups.
        foreach (GameObject end in ends)
            end.AddComponent<GameOverCrownCheck>().PopUps = crowns;
        // These are the popups GameManager.GameOver turns on.
        game.Win_popup = ends[0];
        game.Lost_popup = ends[1];
        GameObject bar = Node("Bar", canvas, true, 0, -200);
        AnimationOnDisable reset = bar.AddComponent<AnimationOnDisable>();
        reset.bar = bar.AddComponent<Image>();
        reset.BarAnimator = bar.AddComponent<Animator>();
    }

    private static void NumbersRound()
    {
        GameObject target = Node("Target", y: 7);
        target.AddComponent<TextMesh>();
        Blink targetBlink = target.AddComponent<Blink>();
        targetBlink.speed = 2;
        targetBlink.limit_expand = 1.2f;
        main_Handler handler = Node("MainHandler").AddComponent<main_Handler>();
        handler.To_Find_text = target.GetComponent<TextMesh>();
        // A 1000 by 20 time bar half a unit below the target.
        Sprited(Node("TimeBar", y: 6.5f), "time_bar", 1000, 20).AddComponent<time_bar>();
        GameObject numbers = Node("Numbers");
        numbers.AddComponent<initialize_numbers>();
        for (int i = 0; i < 121; i++)
        {
            // An 11 by 11 grid: x = i % 11 - 5 and y = i / 11 - 5 (integer division) each run from
            // -5 to 5, so Number1 is at (-5, -5) and Number121 at (5, 5).
            GameObject number = Node("Number" + (i + 1), numbers, x: i % 11 - 5, y: i / 11 - 5);
            number.AddComponent<TextMesh>();
            number.AddComponent<BoxCollider2D>();
            number.AddComponent<Number_>();
            Blink blink = number.AddComponent<Blink>();
            blink.speed = 2;
            blink.limit_expand = 1.2f;
        }
        // These popups are roots with no canvas, so no CanvasGroup can block clicks on them.
        GameObject[] popups = Popups(null, "PausePopup", "WinPopup", "LostPopup");
        popups[0].AddComponent<pause_popup_menu>();
        handler.pause_popup = popups[0];
        handler.Win_popup = popups[1];
        handler.Lost_popup = popups[2];
        // The options popup points back to the pause popup.
        handler.Options_popup = OptionsPopup(null, popups[0]);
    }
}

/// <summary>The fade clip that Unity's animation plays: the sprite fades out in a second, then the fade is disabled.</summary>
public class FadeOut : MonoBehaviour
{
    public virtual void Update()
    {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        // Alpha drops by the frame time each Update; at Host's 0.05 second frames, about 20 frames
        // take it from 1 to 0, and turning the object off then stops its updates.
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a - Time.deltaTime);
        if (sprite.color.a <= 0)
            gameObject.SetActive(false);
    }
}
