/*
 * Makes an object pulse by growing its scale to limit_expand times its start size and shrinking it
 * back, at speed units per second, until limit_count pulses are done. Another script sets
 * limit_count and check_start_blink; Update then runs Whole_Blink each frame. Whole_Blink
 * alternates blink_large and blink_small through the two check flags, and at the end it restores
 * the start scale and clears check_start_blink. blink is a one-way variant that jumps to the
 * enlarged size and then shrinks.
 */
using System;
using UnityEngine;

[Serializable]
public class Blink : MonoBehaviour
{
    private Vector3 ini_scale;

    private int blink_count;

    public bool check_start_blink;

    private bool check_blink_large;

    private bool check_blink_small;

    public float speed;

    public int limit_count;

    public float limit_expand;

    public Blink()
    {
    }

    public virtual void Start()
    {
        check_blink_large = true;
        check_blink_small = false;
        // Captured once here, so every pulse returns to the scale the object had at Start.
        ini_scale = transform.localScale;
    }

    public virtual void Update()
    {
        if (check_start_blink)
            Whole_Blink();
    }

    public virtual void blink()
    {
        if (!(transform.localScale.x < ini_scale.x))
            transform.localScale = new Vector3(transform.localScale.x - Time.deltaTime * speed, transform.localScale.y - Time.deltaTime * speed, transform.localScale.z);
        else
        {
            blink_count++;
            transform.localScale = new Vector3(ini_scale.x * limit_expand, ini_scale.y * limit_expand, transform.localScale.z);
        }

        if (blink_count > limit_count)
        {
            transform.localScale = ini_scale;
            blink_count = 0;
            check_start_blink = false;
        }
    }

    public virtual void Whole_Blink()
    {
        if (check_blink_large)
            blink_large();

        if (check_blink_small)
            blink_small();

        // Example: with limit_count 1, blink_small raises blink_count to 1 after the first
        // grow-and-shrink, so the scale is reset and blinking stops on that frame.
        if (blink_count >= limit_count)
        {
            transform.localScale = ini_scale;
            blink_count = 0;
            check_start_blink = false;
        }
    }

    public virtual void blink_large()
    {
        if (!(transform.localScale.x >= ini_scale.x * limit_expand))
            transform.localScale = new Vector3(transform.localScale.x + Time.deltaTime * speed, transform.localScale.y + Time.deltaTime * speed, transform.localScale.z);
        else
        {
            check_blink_small = true;
            check_blink_large = false;
        }
    }

    public virtual void blink_small()
    {
        if (!(transform.localScale.x < ini_scale.x))
            transform.localScale = new Vector3(transform.localScale.x - Time.deltaTime * speed, transform.localScale.y - Time.deltaTime * speed, transform.localScale.z);
        else
        {
            blink_count++;
            check_blink_large = true;
            check_blink_small = false;
        }
    }
}
