/*
 * Lists the application's states, in the order Loading, MainMenu, LevelKeuzeMenu, Playing,
 * PlayServices.
 */
using System;

[Serializable]
public enum ApplicationState
{
	Loading,
	MainMenu,
	LevelKeuzeMenu,
	Playing,
	PlayServices
}
