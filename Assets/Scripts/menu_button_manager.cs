/*
 * Handles main menu buttons. Opening the options or quit popup hides the main items, Start loads
 * scene 2, and Escape opens the quit popup unless the options or rate popup is showing.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_button_manager : MonoBehaviour
{
	public GameObject MainMenuItems;
	
	public GameObject Options_pupup;
	
	public GameObject Quit_pupup;
	
	public GameObject Rate_pupup;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && !Options_pupup.active && !Rate_pupup.active)
		{
			Exit_button();
		}
	}
	
	public virtual void more_button()
	{
		ShowMoreGamesAds();
	}
	
	public virtual void Exit_button()
	{
		Quit_pupup.SetActive(true);
		MainMenuItems.SetActive(false);
	}
	
	public virtual void Start_button()
	{
		Application.LoadLevel(2);
	}
	
	public virtual void Options_button()
	{
		Options_pupup.SetActive(true);
		MainMenuItems.SetActive(false);
	}
	
	public virtual void ShowMoreGamesAds()
	{
		// The more-games request goes by message to an object tagged admob, and nothing happens
		// when no such object exists.
		GameObject admob = GameObject.FindGameObjectWithTag("admob");
		if (admob != null)
		{
			admob.SendMessage("Show_More_Apps");
		}
	}
}
