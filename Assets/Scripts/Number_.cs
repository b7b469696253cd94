/*
 * Handles a tap on one number tile. If the tile's TextMesh text equals main_Handler's current
 * target, it sets the state to Found, places a circle on the tile, disables its collider and
 * blinks it once; otherwise it sets NotFound. main_Handler's Update then acts on that state.
 */
using System;
using UnityEngine;

[Serializable]
public class Number_ : MonoBehaviour
{
    private TextMesh text;

    public Number_()
    {
    }

    public virtual void Start()
    {
        text = GetComponent<TextMesh>();
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseDown()
    {
        main_Handler component = FindObjectOfType<main_Handler>();
        // Taps are ignored while lost, on the lost popup or paused.
        if (component.GetGameState() != Game_States.Lost && component.GetGameState() != Game_States.LostPopup && component.GetGameState() != Game_States.Paused)
        {
            if (text.text == component.To_Find_text.text)
            {
                component.SetGameState(Game_States.Found);
                GameObject circle = UnityEngine.Object.Instantiate(Resources.Load("Found_image_circle")) as GameObject;
                circle.transform.position = this.transform.position;
                circle.transform.parent = this.transform;
                // With the collider off, OnMouseDown no longer fires for this tile, so a found
                // tile cannot score twice.
                GetComponent<Collider2D>().enabled = false;
                this.gameObject.GetComponent<Blink>().limit_count = 1;
                this.gameObject.GetComponent<Blink>().check_start_blink = true;
            }
            else
                component.SetGameState(Game_States.NotFound);
        }
    }
}
