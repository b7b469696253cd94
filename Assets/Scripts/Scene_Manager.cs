using System;
using UnityEngine;

/// <summary>
/// Scene locks on the level select: a scene opens once the scene before it holds at least half of
/// its 15 stars. The lock buttons show their number in the score popup.
/// </summary>
[Serializable]
public class Scene_Manager : MonoBehaviour
{
    public virtual bool IsSceneUnlocked(int scene_no)
    {
        if (scene_no <= 1)
            return true;

        // The stars are summed as level_screen_interface sums a scene's: keys 1 to 3.
        float stars = 0;
        for (int i = 1; i < 4; i++)
            stars += PlayerPrefs.GetFloat("star value" + (scene_no - 1).ToString() + i.ToString(), 0);

        return stars >= 15f / 2;
    }

    public virtual void enable_unlock_info(int number)
    {
        GameObject score_popup = UnityEngine.Object.Instantiate(Resources.Load("score_popup")) as GameObject;
        score_popup.GetComponent<TextMesh>().text = number.ToString();
    }

    public virtual void LevelEnableInfo(int number)
    {
        enable_unlock_info(number);
    }
}
