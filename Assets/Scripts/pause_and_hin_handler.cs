/*
 * Connects a hint or pause button to the HUDManager on the main camera, registering the Button and
 * hints_no with it at Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class pause_and_hin_handler : MonoBehaviour
{
	public HUDManager hud_manager;
	
	public GameObject[] hints_no;
	
	public virtual void Start()
	{
		hud_manager = Camera.main.gameObject.GetComponent<HUDManager>();
		Initialize_colliders();
	}
	
	public virtual void Initialize_colliders()
	{
		hud_manager.Initialize_buttons(GetComponent<Button>(), hints_no);
	}
	
	public virtual void hint_button()
	{
		// The button is disabled before the press is forwarded, so further presses are ignored
		// until something re-enables it.
		GetComponent<Button>().interactable = false;
		hud_manager.hint_button_pressed(GetComponent<Button>());
	}
	
	public virtual void pause_button()
	{
		GetComponent<Button>().interactable = false;
		hud_manager.pause_button_pressed(GetComponent<Button>());
	}
}
