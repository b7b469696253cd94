/*
 * Fades a UI canvas in as this object's sprite fades out, and blocks input on that canvas while it
 * does. Start takes the first canvas it finds among three scene components and makes it
 * non-interactive. Update sets the canvas group's alpha every frame. OnDisable restores full alpha
 * and interactivity.
 */
using System;
using UnityEngine;

[Serializable]
public class Crossfade_ : MonoBehaviour
{
	public Canvas canvas_;
	
	public virtual void Start()
	{
		if (FindObjectOfType<level_screen_interface>() && FindObjectOfType<level_screen_interface>().gameObject.GetComponent<Canvas>())
		{
			canvas_ = FindObjectOfType<level_screen_interface>().gameObject.GetComponent<Canvas>();
		}
		// Each later lookup runs only if no canvas has been found yet, so earlier sources win. The
		// list's canvas is on its parent, and the info panel's canvas is two levels up.
		if (canvas_ == null && FindObjectOfType<hidden_object_name_UI_test>() != null && FindObjectOfType<hidden_object_name_UI_test>().gameObject.transform.parent.gameObject.GetComponent<Canvas>() != null)
		{
			canvas_ = FindObjectOfType<hidden_object_name_UI_test>().gameObject.transform.parent.gameObject.GetComponent<Canvas>();
		}
		if (canvas_ == null && FindObjectOfType<GamePlayInfoUpdate>() && FindObjectOfType<GamePlayInfoUpdate>().gameObject.transform.parent.parent.gameObject.GetComponent<Canvas>())
		{
			canvas_ = FindObjectOfType<GamePlayInfoUpdate>().gameObject.transform.parent.parent.gameObject.GetComponent<Canvas>();
		}
		if (canvas_ != null)
		{
			// A found canvas must also carry a CanvasGroup, or this and the calls below throw.
			canvas_.GetComponent<CanvasGroup>().interactable = false;
		}
	}
	
	public virtual void Update()
	{
		if (canvas_ != null)
		{
			// Example: a sprite alpha of 0.25 gives a canvas alpha of 0.75.
			canvas_.GetComponent<CanvasGroup>().alpha = 1 - GetComponent<SpriteRenderer>().color.a;
		}
	}
	
	public virtual void OnDisable()
	{
		if (canvas_ != null)
		{
			canvas_.GetComponent<CanvasGroup>().interactable = true;
			canvas_.GetComponent<CanvasGroup>().alpha = 1;
		}
	}
}
