/*
 * Returns a UI bar to its starting look: it clears the Disable animator flag, empties the fill,
 * restores full opacity and zeroes the animated object's local position and rotation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AnimationOnDisable : MonoBehaviour
{
    public Animator BarAnimator;

    public Image bar;

    public AnimationOnDisable()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void BarBackToNormalState()
    {
        BarAnimator.SetBool("Disable", false);
        bar.fillAmount = 0f;
        // Color is a struct, so the alpha change only takes effect once written back to bar.color.
        Color color = bar.color;
        color.a = 1f;
        bar.color = color;
        BarAnimator.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        BarAnimator.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
    }
}
