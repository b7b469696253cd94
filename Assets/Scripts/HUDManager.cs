using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hint and pause buttons of the hidden-object round. The hint button shows one icon for each hint
/// left; the pause button comes back on when play resumes.
/// </summary>
[Serializable]
public class HUDManager : MonoBehaviour
{
    public GameObject pause_menu;

    private Button pause_button_;

    private GameObject[] hint_icons;

    private int hints_left;

    private GameManager gameManager;

    public virtual void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
    }

    public virtual void Update()
    {
        if (pause_button_ != null && !pause_button_.interactable && gameManager.GetTriggeredAction() == TriggeredAction.None)
            pause_button_.interactable = true;
    }

    /// <summary>
    /// The hint button comes with its icons; the pause button has none.
    /// </summary>
    public virtual void Initialize_buttons(Button button, GameObject[] hints_no)
    {
        if (hints_no == null || hints_no.Length == 0)
        {
            pause_button_ = button;
            return;
        }

        hint_icons = hints_no;
        hints_left = hints_no.Length;
        for (int i = 0; i < hint_icons.Length; i++)
            hint_icons[i].SetActive(true);
    }

    /// <summary>
    /// Uses one hint while the round is on: an icon goes off and an unfound object in the list blinks.
    /// </summary>
    public virtual void hint_button_pressed(Button button)
    {
        if (gameManager.GetTriggeredAction() == TriggeredAction.None && hints_left > 0)
        {
            ActiveObject target = null;
            foreach (ActiveObject obj in FindObjectOfType<ObjectsInitializer>().Hidden_objects)
                if (obj.activated && !obj.found)
                {
                    target = obj;
                    break;
                }

            if (target != null)
            {
                hints_left--;
                hint_icons[hints_left].SetActive(false);
                target.GetComponent<Blink>().limit_count = 3;
                target.GetComponent<Blink>().check_start_blink = true;
            }
        }

        button.interactable = hints_left > 0;
    }

    public virtual void pause_button_pressed(Button button)
    {
        pause_button_ = button;
        if (gameManager.GetTriggeredAction() != TriggeredAction.None)
            return;

        gameManager.SetTriggeredAction(TriggeredAction.Game_Paused);
        pause_menu.SetActive(true);
    }
}
