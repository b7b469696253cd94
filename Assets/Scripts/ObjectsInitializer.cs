using System;
using UnityEngine;

/// <summary>
/// Gathers the round's hidden objects (its children), tells GameManager how many there are, and has
/// the list give the first ones their slots.
/// </summary>
[Serializable]
public class ObjectsInitializer : MonoBehaviour
{
    public ActiveObject[] Hidden_objects;

    public int objects_num;

    public virtual void Start()
    {
        Hidden_objects = GetComponentsInChildren<ActiveObject>();

        objects_num = Hidden_objects.Length;
        FindObjectOfType<GameManager>().objectsToFind = objects_num;
        FindObjectOfType<hidden_object_name_UI_test>().Assign_Display_List();
    }
}
