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
        Component[] found = GetComponentsInChildren(typeof(ActiveObject));
        Hidden_objects = new ActiveObject[found.Length];
        for (int i = 0; i < found.Length; i++)
            Hidden_objects[i] = (ActiveObject)found[i];

        objects_num = Hidden_objects.Length;
        ((GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager))).objectsToFind = objects_num;
        ((hidden_object_name_UI_test)UnityEngine.Object.FindObjectOfType(typeof(hidden_object_name_UI_test))).Assign_Display_List();
    }
}
