using System;

/// <summary>
/// What the hidden-object round is doing; play runs while it is None.
/// </summary>
[Serializable]
public enum TriggeredAction
{
    None,
    Game_PreStart,
    Game_Lost,
    Game_Won,
    Game_Paused
}
