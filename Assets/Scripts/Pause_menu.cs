/*
 * Pause menu whose buttons are coroutines. Each plays the Disable animation and waits 0.8 seconds,
 * then resumes play through GameManager, reloads the current scene, loads scene index 1, or swaps
 * to the options popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Pause_menu : MonoBehaviour
{
    public GameObject Options_popup;

    public Pause_menu()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator resume()
    {
        GetComponent<Animator>().SetBool("Disable", true);
        yield return new WaitForSeconds(0.8f);
        GameManager component = FindObjectOfType<GameManager>();
        TriggeredAction triggeredAction = component.GetTriggeredAction();
        // After a win or loss, or before the game starts, the menu stays open and the triggered
        // action is left unchanged.
        if (triggeredAction == TriggeredAction.Game_Lost || triggeredAction == TriggeredAction.Game_Won || triggeredAction == TriggeredAction.Game_PreStart)
            yield break;

        // Back to None, the state in which GamePlayInfoUpdate refreshes its texts.
        if (component)
            component.SetTriggeredAction(TriggeredAction.None);

        gameObject.SetActive(false);
    }

    public virtual IEnumerator restart()
    {
        GetComponent<Animator>().SetBool("Disable", true);
        yield return new WaitForSeconds(0.8f);
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual IEnumerator Main_Menu()
    {
        GetComponent<Animator>().SetBool("Disable", true);
        yield return new WaitForSeconds(0.8f);
        Application.LoadLevel(1);
    }

    public virtual IEnumerator Options_()
    {
        GetComponent<Animator>().SetBool("Disable", true);
        yield return new WaitForSeconds(0.8f);
        Options_popup.SetActive(true);
        gameObject.SetActive(false);
    }
}
