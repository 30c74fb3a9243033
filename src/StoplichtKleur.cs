/*
 * Three colour values, in the order Rood, Oranje, Groen.
 */
using System;

[Serializable]
public enum StoplichtKleur
{
	Rood,
	Oranje,
	Groen
}
