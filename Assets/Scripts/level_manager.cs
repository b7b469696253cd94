/*
 * Locks or unlocks one scene's level icons from the stars saved for that scene, and loads a
 * level's scene when its button is pressed. Start gives each level a star cost one higher than the
 * previous level and adds up the scene's saved star values. It then darkens, disables and marks
 * with a lock every level whose cost exceeds that total. The first level's lock depends on
 * Scene_Manager instead. Handlers for the fourth to tenth levels call is_locked first, which shows
 * the cost when the level is locked.
 */
using System;
using UnityEngine;

[Serializable]
public class level_manager : MonoBehaviour
{
	public int[] level_cost;
	
	public int[] Scene_Level;
	
	public SpriteRenderer[] levels;
	
	public GameObject[] stars;
	
	public GameObject[] Lock;
	
	public int scene_no;
	
	private int totalStars_this_scene = 0;
	
	public bool unlockAll;
	
	public virtual void Start()
	{
		// With unlockAll set, every cost stays zero and no icon is locked. Otherwise costs run 0,
		// 1, 2 and so on, so level i needs i stars.
		level_cost = new int[levels.Length];
		if (!unlockAll)
		{
			level_cost[0] = 0;
			int i;
			for (i = 1; i < level_cost.Length; i++)
			{
				level_cost[i] = level_cost[i - 1] + 1;
			}
			for (int j = 0; j < 3; j++)
			{
				// Reads three saved star values whose keys combine the scene number and an index
				// from 0 to 2. Each float is truncated to an int.
				totalStars_this_scene += (int)PlayerPrefs.GetFloat("star value" + scene_no.ToString() + j.ToString(), 0);
			}
			// The first level costs nothing, so its lock depends only on Scene_Manager. With no
			// Scene_Manager in the scene, it stays locked.
			if (FindObjectOfType<Scene_Manager>() != null && FindObjectOfType<Scene_Manager>().IsSceneUnlocked(scene_no))
			{
				Lock[0].SetActive(false);
			}
			else
			{
				// Puts the lock just in front of the icon, then darkens the icon, turns off its
				// collider so it can't be clicked, and hides its stars.
				Lock[0].transform.position = new Vector3(levels[0].gameObject.transform.position.x + 0.13f, levels[0].gameObject.transform.position.y + 0.11f, -1f);
				Lock[0].gameObject.GetComponent<Action_btn_argument_call>().IsLockOfLevel = false;
				Lock[0].gameObject.GetComponent<Action_btn_argument_call>().int_argument = level_cost[0];
				levels[0].color = Color.black;
				Color color;
				color = levels[0].color;
				color.a = 0.8f;
				levels[0].color = color;
				levels[0].GetComponent<Collider2D>().enabled = false;
				stars[0].gameObject.SetActive(false);
			}
			for (i = 1; i < levels.Length; i++)
			{
				// Example: with 2 stars, levels 1 and 2 stay open and level 3 onward is locked.
				if (totalStars_this_scene >= level_cost[i])
				{
					continue;
				}
				Lock[i].transform.position = new Vector3(levels[i].gameObject.transform.position.x + 0.13f, levels[i].gameObject.transform.position.y + 0.11f, -1f);
				Lock[i].gameObject.GetComponent<Action_btn_argument_call>().IsLockOfLevel = false;
				Lock[i].gameObject.GetComponent<Action_btn_argument_call>().int_argument = level_cost[i];
				levels[i].color = Color.black;
				Color color;
				color = levels[i].color;
				color.a = 0.8f;
				levels[i].color = color;
				levels[i].GetComponent<Collider2D>().enabled = false;
				stars[i].gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Checks the scene's star total that Start adds up against the level's cost. When locked, it
	/// also spawns a popup showing the cost.
	/// </summary>
	public virtual bool is_locked(int level)
	{
		if (totalStars_this_scene < level_cost[level])
		{
			enable_unlock_info(level);
			return true;
		}
		return false;
	}
	
	public virtual void enable_unlock_info(int level)
	{
		GameObject score_popup = UnityEngine.Object.Instantiate(Resources.Load("score_popup")) as GameObject;
		score_popup.GetComponent<TextMesh>().text = level_cost[level].ToString();
	}
	
	public virtual void level_01()
	{
		// The first three levels load without a lock check.
		Application.LoadLevel(Scene_Level[0]);
	}
	
	public virtual void level_02()
	{
		Application.LoadLevel(Scene_Level[1]);
	}
	
	public virtual void level_03()
	{
		Application.LoadLevel(Scene_Level[2]);
	}
	
	public virtual void level_04()
	{
		if (!is_locked(3))
		{
			Application.LoadLevel(Scene_Level[3]);
		}
	}
	
	public virtual void level_05()
	{
		if (!is_locked(4))
		{
			Application.LoadLevel(Scene_Level[4]);
		}
	}
	
	public virtual void level_06()
	{
		if (!is_locked(5))
		{
			Application.LoadLevel(Scene_Level[5]);
		}
	}
	
	public virtual void level_07()
	{
		if (!is_locked(6))
		{
			Application.LoadLevel(Scene_Level[6]);
		}
	}
	
	public virtual void level_08()
	{
		if (!is_locked(7))
		{
			Application.LoadLevel(Scene_Level[7]);
		}
	}
	
	public virtual void level_09()
	{
		if (!is_locked(8))
		{
			Application.LoadLevel(Scene_Level[8]);
		}
	}
	
	public virtual void level_10()
	{
		if (!is_locked(9))
		{
			Application.LoadLevel(Scene_Level[9]);
		}
	}
}
