using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup that offers a reward; InitializePopup readies it for RewardType.
/// </summary>
[Serializable]
public class RewardPopUp : MonoBehaviour
{
    public RewardTypes RewardType;

    public Text reward_text;

    public virtual void InitializePopup()
    {
        reward_text.text = "Get more " + RewardType.ToString() + "s";
    }
}
