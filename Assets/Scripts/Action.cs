/*
 * Integer-backed codes for closing and moving between windows or the menu manager.
 */
using System;

[Serializable]
public enum Action : int
{
	none = 0,
	close = 1,
	close_GoToNextWindow = 2,
	close_GoToPreviousWindow = 3,
	GoToNextWindow = 4,
	GoToPreviousWindow = 5,
	GoToWindow = 6,
	close_GoToWindow = 7,
	close_MenuManager = 8
}
