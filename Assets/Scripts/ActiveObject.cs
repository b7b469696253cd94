using System;
using UnityEngine;

/// <summary>
/// One hidden object; its name is its word in the dictionary. Only an activated object, one that has
/// a slot in the list, can be found.
/// </summary>
[Serializable]
public class ActiveObject : MonoBehaviour
{
    public int place_index;

    public bool activated;

    public bool found;

    public virtual void Activate(bool value)
    {
        activated = value;
    }

    public virtual void OnMouseDown()
    {
        GameManager gameManager = FindObjectOfType<GameManager>();
        if (!activated || found || gameManager.GetTriggeredAction() != TriggeredAction.None)
            return;

        found = true;
        gameManager.objects_found++;
        gameObject.SetActive(false);
        FindObjectOfType<hidden_object_name_UI_test>().ReAssign(place_index);
    }
}
