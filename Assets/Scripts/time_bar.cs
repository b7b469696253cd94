/*
 * Shrinks a bar's x scale as a 15-second countdown and restores it to full when a number is found.
 * LateUpdate reads main_Handler's state each frame and skips while lost, won, paused or not
 * started. main_Handler treats an x scale at or below zero as a loss.
 */
using System;
using UnityEngine;

[Serializable]
public class time_bar : MonoBehaviour
{
    private GameObject targetObject;

    private float totaltime;

    public float currenttime;

    private bool check_run_bar;

    public bool check_increase_bar;

    public main_Handler main_handler;

    public Game_States game_state;

    public time_bar()
    {
    }

    public virtual void Start()
    {
        main_handler = FindObjectOfType<main_Handler>();
        game_state = main_handler.GetGameState();
        initialize_current_bar();
    }

    public virtual void LateUpdate()
    {
        game_state = main_handler.GetGameState();
        if (game_state == Game_States.Lost || game_state == Game_States.Win || game_state == Game_States.LostPopup || game_state == Game_States.Paused || game_state == Game_States.PreStart)
            return;

        if (check_increase_bar)
            increase_bar();

        if (check_run_bar)
            run_bar();
    }

    public virtual void run_bar()
    {
        if (!(transform.localScale.x > 0))
            check_run_bar = false;

        float current_x = transform.localScale.x;
        float target_x = currenttime / totaltime;
        // Eases toward the remaining fraction instead of jumping; e.g. with 7.5 s left the target
        // is 0.5, and at 60 fps the bar closes a sixtieth of the gap per frame.
        float new_x = Mathf.Lerp(current_x, target_x, Time.deltaTime);
        Vector3 localScale = transform.localScale;
        localScale.x = new_x;
        transform.localScale = localScale;
        // currenttime keeps falling past zero, which makes the target negative so the scale can
        // cross zero.
        currenttime -= Time.deltaTime;
    }

    public virtual void initialize_current_bar()
    {
        totaltime = 15.0f;
        currenttime = totaltime;
        Vector3 localScale = transform.localScale;
        localScale.x = 1f;
        transform.localScale = localScale;
        check_run_bar = true;
        check_increase_bar = false;
    }

    public virtual void increase_bar()
    {
        // Restores the full 15 seconds rather than adding time.
        initialize_current_bar();
        check_increase_bar = false;
    }
}
