/*
 * Participant states; in Weg, HappyCombo sets Blij and Crash sets Gecrasht.
 */
using System;

[Serializable]
public enum DeelnemerStatus
{
	Blij,
	Ongeduldig,
	Boos,
	Woedend,
	Gecrasht,
	Aangekomen
}
