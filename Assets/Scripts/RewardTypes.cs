/*
 * Kinds of reward a RewardPopUp can offer; its name builds the popup text, as "Get more Hints".
 */
using System;

[Serializable]
public enum RewardTypes
{
    Hint
}
