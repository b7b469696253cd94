/*
 * Pause popup for main_Handler scenes. resume returns to play unless the round is lost, won or not
 * started; restart reloads the current scene; Main_Menu loads scene index 1; and Options_ swaps to
 * main_Handler's options popup.
 */
using System;
using UnityEngine;

[Serializable]
public class pause_popup_menu : MonoBehaviour
{
    public pause_popup_menu()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void resume()
    {
        main_Handler component = FindObjectOfType<main_Handler>();
        switch (component.GetGameState())
        {
            case Game_States.Lost:
            case Game_States.LostPopup:
            case Game_States.Win:
            case Game_States.PreStart:
                return;
        }

        // Setting none puts main_Handler and time_bar back into their running states.
        if (component)
            component.SetGameState(Game_States.none);

        gameObject.SetActive(false);
    }

    public virtual void restart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual void Main_Menu()
    {
        Application.LoadLevel(1);
    }

    public virtual void Options_()
    {
        main_Handler component = FindObjectOfType<main_Handler>();
        component.Options_popup.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
