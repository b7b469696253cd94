/*
 * Shows a crown popup on the game-over screen, once per scene and tier. Start reads the scene
 * number from GameManager. Update_interface sums three stored star values into a percentage, and
 * calculating_crown picks bronze, silver or gold and shows the matching popup if that crown key
 * was never written.
 */
using System;
using UnityEngine;

[Serializable]
public class GameOverCrownCheck : MonoBehaviour
{
    private int current_scene;

    public GameObject[] PopUps;

    public GameOverCrownCheck()
    {
        current_scene = 1;
    }

    public virtual void Start()
    {
        current_scene = FindObjectOfType<GameManager>().scene_no;
        Update_interface();
    }

    public virtual void Update_interface()
    {
        float total_stars = 0;
        // Keys join scene and index with no separator, e.g. scene 3, index 2 reads "star value32";
        // missing keys count as 0.
        for (int i = 1; i < 4; i++)
            total_stars += PlayerPrefs.GetFloat("star value" + current_scene.ToString() + i.ToString(), 0f);

        // 15 is the full total: 9 stars gives 60% (bronze), 12 gives 80% (silver), and anything
        // above 15 is capped at 100 (gold).
        float star_precentage = total_stars / 15f * 100;
        if (!(star_precentage <= 100))
            star_precentage = 100f;

        calculating_crown(star_precentage);
    }

    public virtual void calculating_crown(float star_precentage)
    {
        string key = null;
        if (!(star_precentage >= 50))
            return;

        if (!(star_precentage < 50) && !(star_precentage >= 75))
        {
            key = "CrownBronze" + current_scene.ToString();
            // -1 means this crown was never shown; writing 0 afterwards keeps it from showing
            // again. PopUps needs bronze, silver and gold at indices 0 to 2.
            if (PlayerPrefs.GetInt(key, -1) == -1)
            {
                Debug.Log(key + " and " + PlayerPrefs.GetInt(key, -1));
                PopUps[0].SetActive(true);
                PopUps[1].SetActive(false);
                PopUps[2].SetActive(false);
                PlayerPrefs.SetInt(key, 0);
            }
        }
        else if (!(star_precentage < 75) && !(star_precentage >= 100))
        {
            key = "CrownSilver" + current_scene.ToString();
            if (PlayerPrefs.GetInt(key, -1) == -1)
            {
                Debug.Log(key + " and " + PlayerPrefs.GetInt(key, -1));
                PopUps[0].SetActive(false);
                PopUps[1].SetActive(true);
                PopUps[2].SetActive(false);
                PlayerPrefs.SetInt(key, 0);
            }
        }
        else if (!(star_precentage < 100))
        {
            key = "CrownGold" + current_scene.ToString();
            if (PlayerPrefs.GetInt(key, -1) == -1)
            {
                Debug.Log(key + " and " + PlayerPrefs.GetInt(key, -1));
                PopUps[0].SetActive(false);
                PopUps[1].SetActive(false);
                PopUps[2].SetActive(true);
                PlayerPrefs.SetInt(key, 0);
            }
        }
    }
}
