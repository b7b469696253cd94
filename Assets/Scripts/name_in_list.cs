/*
 * Shows the name hint while a list entry is pressed and hides it on release, passing the entry's
 * own GameObject name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class name_in_list : MonoBehaviour
{
	private hidden_object_name_UI_test name_list;
	
	public Button button_;
	
	public virtual void Start()
	{
		name_list = FindObjectOfType<hidden_object_name_UI_test>();
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnMouseDown()
	{
		name_list.activate_name_hint(gameObject.name);
	}
	
	public virtual void OnMouseUp()
	{
		name_list.DeActivate_hint();
	}
}
