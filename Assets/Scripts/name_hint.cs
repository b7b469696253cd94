/*
 * Shows a timed popup with an object's name beside a list entry, driven by the Animator integer
 * State. The coroutine sizes the background to the text and moves the popup to the entry's height.
 * It holds for 2 seconds, sets State to 2, and sets it to 0 after another 0.2 seconds.
 * Deactivate_name_hint moves the popup 300 units below its parent.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class name_hint : MonoBehaviour
{
	public Text english_hint;
	
	public Image background_img;
	
	public RectTransform HintObj;
	
	public GameObject arrow_tutorial;
	
	public float setwidth;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual IEnumerator Initialize_values_and_activate(string eng_name, Vector3 position)
	{
		// States 1 and 2 mean a hint is showing or closing, so new requests are ignored until
		// State returns to 0.
		if (GetComponent<Animator>().GetInteger("State") == 1 || GetComponent<Animator>().GetInteger("State") == 2)
		{
			yield break;
		}
		GetComponent<Animator>().SetInteger("State", 1);
		if (arrow_tutorial != null && arrow_tutorial.activeSelf)
		{
			arrow_tutorial.SetActive(false);
		}
		if (eng_name != null)
		{
			english_hint.text = eng_name;
		}
		else
		{
			english_hint.text = " ";
		}
		float width;
		// Pads the background 10 units wider and 3 taller than the text's preferred size.
		width = english_hint.preferredWidth * 1f + 10;
		Vector2 backSize;
		backSize = background_img.rectTransform.sizeDelta;
		backSize.x = width;
		background_img.rectTransform.sizeDelta = backSize;
		float height;
		height = english_hint.preferredHeight * 1f + 3;
		Vector2 backSize1;
		backSize1 = background_img.rectTransform.sizeDelta;
		backSize1.y = height;
		background_img.rectTransform.sizeDelta = backSize1;
		HintObj.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
		Debug.Log(background_img.rectTransform.sizeDelta.x / 25);
		Vector3 pos = HintObj.position;
		pos.y = position.y;
		HintObj.position = pos;
		yield return new WaitForSeconds(2f);
		GetComponent<Animator>().SetInteger("State", 2);
		yield return new WaitForSeconds(0.2f);
		GetComponent<Animator>().SetInteger("State", 0);
	}
	
	public virtual void Deactivate_name_hint()
	{
		Vector3 pos = transform.position;
		pos.y = transform.parent.position.y - 300;
		transform.position = pos;
	}
}
