/*
 * Drives the options popup. Start sets the volume, graphics and language toggle objects from
 * PlayerPrefs. Vol_, graphics_ and Language_ each flip a setting, swap which object of its pair is
 * active and store the new value. back_ is a coroutine that plays the closing animation, reloads
 * the scene if the language button was pressed, and then returns to the menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Options_popup : MonoBehaviour
{
    public GameObject menu;

    public GameObject High;

    public GameObject Low;

    public GameObject Vol_on;

    public GameObject Vol_off;

    public GameObject Lang1;

    public GameObject Lang2;

    public bool language_alter_check;

    public Options_popup()
    {
    }

    public virtual void Start()
    {
        // Missing keys read as 0, so without stored prefs volume shows off and graphics low.
        if (PlayerPrefs.GetInt("vol", 0) == 0)
        {
            Vol_on.SetActive(false);
            Vol_off.SetActive(true);
        }
        else
        {
            Vol_off.SetActive(false);
            Vol_on.SetActive(true);
        }

        if (PlayerPrefs.GetInt("graphics", 0) == 0)
        {
            Low.SetActive(true);
            High.SetActive(false);
        }
        else
        {
            High.SetActive(true);
            Low.SetActive(false);
        }

        // With no stored language (-1), neither language object is changed.
        if (PlayerPrefs.GetInt("selected language", -1) == 1)
        {
            Lang1.SetActive(true);
            Lang2.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("selected language", -1) == 2)
        {
            Lang2.SetActive(true);
            Lang1.SetActive(false);
        }
    }

    public virtual IEnumerator back_()
    {
        GetComponent<Animator>().SetBool("Disable", true);
        // The 0.8 second wait lets the Disable animation play before the popup is hidden.
        yield return new WaitForSeconds(0.8f);
        if (language_alter_check)
        {
            GameObject.Find("Set_Get_Language").SendMessage("Select_Language_");
            Application.LoadLevel(Application.loadedLevel);
            Debug.Log(Application.loadedLevel);
        }

        menu.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    public virtual void Vol_()
    {
        if (PlayerPrefs.GetInt("vol", 0) == 0)
        {
            Vol_off.SetActive(false);
            Vol_on.SetActive(true);
            // Sound_ is driven only when an object named Sounds exists; the preference is saved
            // either way.
            if (GameObject.Find("Sounds") != null)
                GameObject.Find("Sounds").GetComponent<Sound_>().Play_();

            PlayerPrefs.SetInt("vol", 1);
        }
        else
        {
            Vol_on.SetActive(false);
            Vol_off.SetActive(true);
            if (GameObject.Find("Sounds") != null)
                GameObject.Find("Sounds").GetComponent<Sound_>().Stop_();

            PlayerPrefs.SetInt("vol", 0);
        }
    }

    public virtual void graphics_()
    {
        if (PlayerPrefs.GetInt("graphics", 0) == 0)
        {
            Low.SetActive(false);
            High.SetActive(true);
            PlayerPrefs.SetInt("graphics", 1);
        }
        else
        {
            High.SetActive(false);
            Low.SetActive(true);
            PlayerPrefs.SetInt("graphics", 0);
        }
    }

    public virtual void Language_()
    {
        // Set before the checks, so any press marks the popup for a reload in back_, even if no
        // language is stored and nothing toggles.
        language_alter_check = true;
        if (PlayerPrefs.GetInt("selected language", -1) == 1)
        {
            Lang1.SetActive(false);
            Lang2.SetActive(true);
            PlayerPrefs.SetInt("selected language", 2);
        }
        else if (PlayerPrefs.GetInt("selected language", -1) == 2)
        {
            Lang2.SetActive(false);
            Lang1.SetActive(true);
            PlayerPrefs.SetInt("selected language", 1);
        }
    }
}
