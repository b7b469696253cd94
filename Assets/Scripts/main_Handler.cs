/*
 * Runs the number-hunt round as a state machine polled in Update, starting from target 1. A
 * correct tap (Found) refills the time bar, advances the target and adds 100 points. An empty time
 * bar makes the round Lost, and passing 121 makes it Win. Other scripts read and set the state
 * through GetGameState and SetGameState, and Escape opens the pause popup.
 */
using System;
using UnityEngine;

[Serializable]
public class main_Handler : MonoBehaviour
{
    private Game_States Game_state;

    public int To_Find_int;

    public TextMesh To_Find_text;

    private time_bar Time_bar;

    public GameObject pause_popup;

    public GameObject Win_popup;

    public GameObject Lost_popup;

    public GameObject Options_popup;

    private int totalScore;

    public int score;

    public main_Handler()
    {
    }

    public virtual void Start()
    {
        Time_bar = FindObjectOfType<time_bar>();
        Game_state = Game_States.none;
        To_Find_int = 1;
        To_Find_text.text = To_Find_int.ToString();
    }

    public virtual void Update()
    {
        switch (Game_state)
        {
            case Game_States.Found:
                // Found is handled here and reset to none, so each correct tap adds its 100 points
                // once.
                FindObjectOfType<time_bar>().check_increase_bar = true;
                increase_target_number();
                Game_state = Game_States.none;
                this.score += 100;
                break;
            case Game_States.none:
            case Game_States.NotFound:
                // A bar scale at or below zero means time ran out; the win check below runs after
                // this and can replace Lost in the same frame.
                if (!(Time_bar.gameObject.transform.localScale.x > 0))
                    Game_state = Game_States.Lost;

                // After the 121st number is found the target becomes 122. Win has no case of its
                // own, so this block runs only on the frame the win is reached.
                if (To_Find_int > 121)
                {
                    Game_state = Game_States.Win;
                    Win_popup.SetActive(true);
                    UnityEngine.Object.Instantiate(Resources.Load("behavior_analyzer"));
                    // Adds the round score to the stored TotalScore; the guard blocks a second
                    // addition while totalScore is non-zero.
                    if (totalScore == 0)
                    {
                        if (PlayerPrefs.HasKey("TotalScore"))
                            totalScore = PlayerPrefs.GetInt("TotalScore");

                        totalScore += this.score;
                        PlayerPrefs.SetInt("TotalScore", totalScore);
                    }
                }

                break;
            case Game_States.Lost:
                UnityEngine.Object.Instantiate(Resources.Load("behavior_analyzer"));
                // Makes the missed target number blink three times as the lost popup opens.
                show_number();
                SetGameState(Game_States.LostPopup);
                Lost_popup.SetActive(true);
                break;
            case Game_States.LostPopup:
                Lost_popup.SetActive(true);
                break;
        }

        if (UnityEngine.Input.GetKey(KeyCode.Escape))
            Pause();
    }

    public virtual Game_States GetGameState()
    {
        return Game_state;
    }

    public virtual void SetGameState(Game_States gameState)
    {
        Game_state = gameState;
    }

    public virtual void increase_target_number()
    {
        To_Find_int++;
        To_Find_text.text = To_Find_int.ToString();
        Set_Obj_Blink(To_Find_text.gameObject, 1);
    }

    public virtual void show_number()
    {
        GameObject number = FindObjectOfType<initialize_numbers>().find_number(To_Find_text);
        if (number != null)
            Set_Obj_Blink(number, 3);
        else
            Debug.Log("not found");
    }

    public virtual void Set_Obj_Blink(GameObject Obj, int limit)
    {
        Obj.GetComponent<Blink>().limit_count = limit;
        Obj.GetComponent<Blink>().check_start_blink = true;
    }

    public virtual void Pause()
    {
        if (GetGameState() == Game_States.Lost || GetGameState() == Game_States.LostPopup || GetGameState() == Game_States.Win || GetGameState() == Game_States.Paused || GetGameState() == Game_States.PreStart)
            return;

        Game_state = Game_States.Paused;
        pause_popup.SetActive(true);
    }
}
