/*
 * Drives a scene-selection screen. It shows the chosen scene's star progress and crowns, the
 * player's rank from the saved total score, and the star total across all scenes. Start reads the
 * last opened scene and the score from PlayerPrefs, fills each display, and creates the hidden
 * reward popup used by buy_hint. next_level and prev_level step the scene and redraw it, and
 * Update's click timer allows one step per 0.4 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class level_screen_interface : MonoBehaviour
{
	private int current_scene;
	
	public Text level_progres;
	
	public Text scene;
	
	public Sprite[] Crowns;
	
	public Image[] Crown_place;
	
	public Text Rank;
	
	public Text Shadow_Rank;
	
	public int first_rank_target_score;
	
	public int factor_to_add_in_rank;
	
	private int target_rank_score;
	
	private int current_rank;
	
	private int current_total_score;
	
	public Image Level_progres_bar;
	
	public Image score_progres_bar;
	
	public Text total_stars;
	
	public Text shadow_total_stars;
	
	public int total_stars_value;
	
	public Animator HintAnimator;
	
	public GameObject MoreHintsPopup;
	
	private float time_for_click = 0;
	
	public level_screen_interface()
	{
		// These defaults apply unless the inspector sets other values; ranks start at 1 with a
		// first target of 100000.
		this.current_scene = 1;
		this.first_rank_target_score = 100000;
		this.factor_to_add_in_rank = 50000;
		this.current_rank = 1;
	}
	
	public virtual void HintAnimationTrue()
	{
		HintAnimator.gameObject.SetActive(true);
	}
	
	public virtual void HintAnimationfalse()
	{
		HintAnimator.gameObject.SetActive(false);
	}
	
	public virtual void Start()
	{
		current_scene = PlayerPrefs.GetInt("LastOpenedScene", 1);
		Update_interface();
		current_total_score = PlayerPrefs.GetInt("TotalScore");
		Caluculating_rank();
		calculating_total_stars();
		HintAnimationTrue();
		MoreHintsPopup = UnityEngine.Object.Instantiate(Resources.Load("Reward_PopUp")) as GameObject;
		MoreHintsPopup.SetActive(false);
		MoreHintsPopup.transform.position = new Vector3(0, 0, -2);
		// Shrinks the loaded popup to a hundredth of its prefab scale.
		MoreHintsPopup.transform.localScale = new Vector3(MoreHintsPopup.transform.localScale.x / 100, MoreHintsPopup.transform.localScale.y / 100, MoreHintsPopup.transform.localScale.z / 100);
	}
	
	public virtual void Update()
	{
		time_for_click += UnityEngine.Time.deltaTime;
	}
	
	public virtual void Update_interface()
	{
		float value = 0;
		// Sums the scene's star values 1 to 3. Example: values 5, 4 and 3 give 12, a ratio of 80,
		// a bar 0.8 full, and Crowns[1] and Crowns[2] in the first two places.
		for (int i = 1; i < 4; i++)
		{
			value += PlayerPrefs.GetFloat("star value" + current_scene.ToString() + i.ToString(), 0);
		}
		scene.text = current_scene.ToString();
		float ratio = value / 15 * 100;
		// Sums above 15 are capped at 100 percent.
		if (ratio > 100)
		{
			ratio = 100;
		}
		Level_progres_bar.fillAmount = ratio / 100;
		level_progres.text = ratio.ToString();
		Debug.Log("level prog: " + ratio);
		calculating_crown(ratio);
	}
	
	public virtual void Caluculating_rank()
	{
		target_rank_score = first_rank_target_score * current_rank;
		Debug.Log("target rank score: " + target_rank_score);
		// Targets are multiples of first_rank_target_score. Example: a score of 250000 gives rank
		// 3 and a target of 300000, so the bar is about 0.83 full; a score exactly on a target
		// stays at that rank.
		while (current_total_score > target_rank_score)
		{
			current_rank++;
			target_rank_score = first_rank_target_score * current_rank;
		}
		Shadow_Rank.text = Rank.text = current_rank.ToString();
		score_progres_bar.fillAmount = (float)current_total_score / target_rank_score;
	}
	
	public virtual void calculating_crown(float star_precentage)
	{
		// Crowns fill in stages: below 50 all three places get Crowns[0]; from 50 the first gets
		// Crowns[1]; from 75 the second gets Crowns[2]; at 100 the third gets Crowns[3].
		if (star_precentage < 50)
		{
			Crown_place[0].sprite = Crowns[0];
			Crown_place[1].sprite = Crowns[0];
			Crown_place[2].sprite = Crowns[0];
			return;
		}
		if (star_precentage >= 50 && star_precentage < 75)
		{
			Crown_place[0].sprite = Crowns[1];
			Crown_place[1].sprite = Crowns[0];
			Crown_place[2].sprite = Crowns[0];
			return;
		}
		if (star_precentage >= 75 && star_precentage < 100)
		{
			Crown_place[0].sprite = Crowns[1];
			Crown_place[1].sprite = Crowns[2];
			Crown_place[2].sprite = Crowns[0];
			return;
		}
		if (star_precentage >= 100)
		{
			Crown_place[0].sprite = Crowns[1];
			Crown_place[1].sprite = Crowns[2];
			Crown_place[2].sprite = Crowns[3];
		}
	}
	
	public virtual void calculating_total_stars()
	{
		// Adds star values 1 to 3 for scenes 1 to 10, which is 30 keys, onto total_stars_value.
		for (int i = 1; i < 11; i++)
		{
			for (int j = 1; j < 4; j++)
			{
				total_stars_value += (int)PlayerPrefs.GetFloat("star value" + i.ToString() + j.ToString(), 0);
			}
		}
		shadow_total_stars.text = total_stars.text = total_stars_value.ToString();
	}
	
	public virtual void next_level()
	{
		// The 0.4-second gate ignores clicks that come too fast. Resetting the timer starts the
		// next wait.
		if (time_for_click > 0.4f)
		{
			current_scene++;
			Update_interface();
			time_for_click = 0;
		}
	}
	
	public virtual void prev_level()
	{
		if (time_for_click > 0.4f)
		{
			current_scene--;
			Update_interface();
			time_for_click = 0;
		}
	}
	
	public virtual void buy_hint()
	{
		// The popup opens only when not already showing. It is set to hint rewards before it
		// initializes.
		if (!MoreHintsPopup.active)
		{
			MoreHintsPopup.SetActive(true);
			MoreHintsPopup.GetComponentInChildren<RewardPopUp>().RewardType = RewardTypes.Hint;
			MoreHintsPopup.GetComponentInChildren<RewardPopUp>().InitializePopup();
		}
	}
	
	public virtual void Main()
	{
		// The hint animation is switched on every 4 seconds and off every 5, both starting after
		// 0.2 seconds.
		InvokeRepeating("HintAnimationTrue", 0.2f, 4);
		InvokeRepeating("HintAnimationfalse", 0.2f, 5);
	}
}
