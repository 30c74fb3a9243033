/*
 * Two menu values, None and Exit, with None as the default.
 */
using System;

[Serializable]
public enum GameMenu
{
	None,
	Exit
}
