/*
 * Participant kinds; UpdateWeg always schedules Auto for each follow-up arrival.
 */
using System;

[Serializable]
public enum DeelnemerType
{
	Vrachtauto,
	Auto,
	Fiets,
	Voetganger
}
