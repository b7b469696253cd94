using System;

/// <summary>
/// States of the numbers round, set by main_Handler and Number_ and read by time_bar and the pause
/// popup.
/// </summary>
[Serializable]
public enum Game_States
{
    none,
    Found,
    NotFound,
    Lost,
    LostPopup,
    Win,
    Paused,
    PreStart
}
