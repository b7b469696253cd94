using System;
using UnityEngine;

/// <summary>
/// While this fade sprite is visible, the UI canvas fades in the opposite direction and takes no
/// input. The canvas is looked for in a fixed order: level screen, hidden object list, then
/// gameplay info.
/// </summary>
[Serializable]
public class Crossfade_ : MonoBehaviour
{
	public Canvas canvas_;
	
	public virtual void Start()
	{
		// Each candidate canvas sits at a fixed depth: on the object itself, on its parent, or on
		// its grandparent.
		if (((level_screen_interface)UnityEngine.Object.FindObjectOfType(typeof(level_screen_interface))) && ((Canvas)((level_screen_interface)UnityEngine.Object.FindObjectOfType(typeof(level_screen_interface))).gameObject.GetComponent(typeof(Canvas))))
		{
			canvas_ = ((Canvas)((level_screen_interface)UnityEngine.Object.FindObjectOfType(typeof(level_screen_interface))).gameObject.GetComponent(typeof(Canvas)));
		}
		if (canvas_ == null && ((hidden_object_name_UI_test)UnityEngine.Object.FindObjectOfType(typeof(hidden_object_name_UI_test))) != null && ((Canvas)((hidden_object_name_UI_test)UnityEngine.Object.FindObjectOfType(typeof(hidden_object_name_UI_test))).gameObject.transform.parent.gameObject.GetComponent(typeof(Canvas))) != null)
		{
			canvas_ = ((Canvas)((hidden_object_name_UI_test)UnityEngine.Object.FindObjectOfType(typeof(hidden_object_name_UI_test))).gameObject.transform.parent.gameObject.GetComponent(typeof(Canvas)));
		}
		if (canvas_ == null && ((GamePlayInfoUpdate)UnityEngine.Object.FindObjectOfType(typeof(GamePlayInfoUpdate))) && ((Canvas)((GamePlayInfoUpdate)UnityEngine.Object.FindObjectOfType(typeof(GamePlayInfoUpdate))).gameObject.transform.parent.parent.gameObject.GetComponent(typeof(Canvas))))
		{
			canvas_ = ((Canvas)((GamePlayInfoUpdate)UnityEngine.Object.FindObjectOfType(typeof(GamePlayInfoUpdate))).gameObject.transform.parent.parent.gameObject.GetComponent(typeof(Canvas)));
		}
		if (canvas_ != null)
		{
			((CanvasGroup)canvas_.GetComponent(typeof(CanvasGroup))).interactable = false;
		}
	}
	
	public virtual void Update()
	{
		// Example: a sprite alpha of 0.25 gives the canvas an alpha of 0.75.
		if (canvas_ != null)
		{
			((CanvasGroup)canvas_.GetComponent(typeof(CanvasGroup))).alpha = 1 - ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color.a;
		}
	}
	
	/// <summary>
	/// Disabling the fade restores full visibility and input.
	/// </summary>
	public virtual void OnDisable()
	{
		if (canvas_ != null)
		{
			((CanvasGroup)canvas_.GetComponent(typeof(CanvasGroup))).interactable = true;
			((CanvasGroup)canvas_.GetComponent(typeof(CanvasGroup))).alpha = 1;
		}
	}
}
