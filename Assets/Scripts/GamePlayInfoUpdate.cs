/*
 * Copies GameManager's remaining clicks, score, total differences and remaining differences into
 * paired UI texts each frame, each value going to a main Text and its shadow copy. These updates
 * happen only while the triggered action is None. On Game_Won or Game_Lost the click display is
 * forced to "0", and ClicksTextEnableDisable shows or hides the whole click group.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GamePlayInfoUpdate : MonoBehaviour
{
    private GameManager gameManager;

    public Text score;

    public Text click_text;

    public Text shadow_click_text;

    public Text clicks;

    public Text Shadow_score;

    public Text Shadow_click;

    public Text total_diff;

    public Text shadow_total_diff;

    public Text remaning_diff;

    public Text shadow_remaning_diff;

    private string score_str;

    private string click_str;

    private string total_diff_str;

    private string remaining_diff_str;

    public GamePlayInfoUpdate()
    {
    }

    public virtual void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
    }

    public virtual void Update()
    {
        if (gameManager.GetTriggeredAction() == TriggeredAction.None)
        {
            // The click counter appears once fewer than six clicks remain, and the shadow's
            // Animator, if present, is switched on then.
            if (gameManager.GetRemainingClicks() < 6)
            {
                ClicksTextEnableDisable(true);
                if (Shadow_click.gameObject.GetComponent<Animator>() != null)
                    Shadow_click.gameObject.GetComponent<Animator>().enabled = true;
            }

            // At zero clicks the group is enabled above and hidden here in the same frame, so it
            // stays hidden; it is also hidden whenever clicks is unassigned.
            if (gameManager.GetRemainingClicks() > 0 && clicks != null)
            {
                click_str = gameManager.GetRemainingClicks().ToString();
                clicks.text = click_str;
                Shadow_click.text = click_str;
            }
            else
                ClicksTextEnableDisable(false);

            // Each shadow text is written without its own null check, so it must be assigned
            // whenever its main text is.
            if (this.score != null)
            {
                score_str = gameManager.GetScore().ToString();
                this.score.text = score_str;
                Shadow_score.text = score_str;
            }

            if (total_diff != null)
            {
                total_diff_str = gameManager.objectsToFind.ToString();
                total_diff.text = total_diff_str;
                shadow_total_diff.text = total_diff_str;
            }

            if (remaning_diff != null)
            {
                // Example: 7 to find with 3 found shows 4.
                remaining_diff_str = (gameManager.objectsToFind - gameManager.objects_found).ToString();
                remaning_diff.text = remaining_diff_str;
                shadow_remaning_diff.text = remaining_diff_str;
            }
        }

        if (gameManager.GetTriggeredAction() == TriggeredAction.Game_Won || gameManager.GetTriggeredAction() == TriggeredAction.Game_Lost)
        {
            if (clicks != null)
                clicks.text = "0";

            Shadow_click.text = "0";
        }
    }

    /// <summary>
    /// click_text, shadow_click_text and clicks are optional. Shadow_click is used without a check.
    /// </summary>
    public virtual void ClicksTextEnableDisable(bool enable)
    {
        if (clicks != null)
            clicks.gameObject.SetActive(enable);

        Shadow_click.gameObject.SetActive(enable);
        if (click_text != null)
            click_text.gameObject.SetActive(enable);

        if (shadow_click_text != null)
            shadow_click_text.gameObject.SetActive(enable);
    }
}
