using System;
using UnityEngine;

/// <summary>
/// Rules of one hidden-object round: each tap while the action is None uses a click; finding every
/// object wins, running out of clicks first loses. At the end the score goes to TotalScore, a win
/// stores the level's stars, and the win or lost popup opens.
/// </summary>
[Serializable]
public class GameManager : MonoBehaviour
{
    public int scene_no;

    public int level_no;

    public int clicks_allowed;

    public int objectsToFind;

    public int objects_found;

    public GameObject Win_popup;

    public GameObject Lost_popup;

    private TriggeredAction triggered_action;

    private int clicks_used;

    public GameManager()
    {
        scene_no = 1;
        level_no = 1;
        clicks_allowed = 20;
        triggered_action = TriggeredAction.None;
    }

    public virtual void Update()
    {
        if (triggered_action != TriggeredAction.None)
            return;

        if (Input.GetMouseButtonDown(0))
            clicks_used++;
    }

    /// <summary>
    /// The end is decided after this frame's Update calls, so the counters show the final tap.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (triggered_action != TriggeredAction.None)
            return;

        // A tap that finds the last object wins even when it was the last click.
        if (objectsToFind > 0 && objects_found >= objectsToFind)
            GameOver(TriggeredAction.Game_Won);
        else if (GetRemainingClicks() <= 0)
            GameOver(TriggeredAction.Game_Lost);
    }

    public virtual void GameOver(TriggeredAction result)
    {
        triggered_action = result;
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + GetScore());
        if (result == TriggeredAction.Game_Won)
        {
            // Up to 5 stars, for the share of clicks left; the best earned is kept.
            string key = "star value" + scene_no.ToString() + level_no.ToString();
            float stars = 5f * GetRemainingClicks() / clicks_allowed;
            if (stars > PlayerPrefs.GetFloat(key, 0))
                PlayerPrefs.SetFloat(key, stars);

            Win_popup.SetActive(true);
        }
        else
            Lost_popup.SetActive(true);
    }

    public virtual TriggeredAction GetTriggeredAction()
    {
        return triggered_action;
    }

    public virtual void SetTriggeredAction(TriggeredAction action)
    {
        triggered_action = action;
    }

    public virtual int GetRemainingClicks()
    {
        return clicks_allowed - clicks_used;
    }

    public virtual int GetScore()
    {
        return objects_found * 100;
    }
}
