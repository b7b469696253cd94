/*
 * Plain serializable record pairing an id and description with a UI object and render size.
 */
using System;
using UnityEngine;

[Serializable()]
public class ListElement {
    public string objectId;
    public GameObject hudObject;		//UI LAYER
    public string description;
    public Vector2 renderSize;
}
