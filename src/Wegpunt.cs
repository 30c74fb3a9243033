/*
 * Stores a waypoint's road, index, level-space position, points and speed factor;
 * SetWegpuntEigenschappen fills these and names and tags the GameObject.
 */
using System;
using UnityEngine;

[Serializable]
public class Wegpunt : MonoBehaviour
{
	public int wegNummer;
	public int wegpuntNummer;
	public Vector2 wegpuntPositie;
	public int aantalPunten;
	public float snelheidsFactor;

	public Wegpunt()
	{
	}

	public virtual void SetWegpuntEigenschappen(int weg_in, int nummer_in, int x_in, int y_in, int punten_in, float snelheid_in)
	{
		wegpuntNummer = nummer_in;
		wegNummer = weg_in;
		wegpuntPositie.x = x_in;
		wegpuntPositie.y = y_in;
		aantalPunten = punten_in;
		snelheidsFactor = snelheid_in;
		// Road 2, waypoint 5 gives the name "wegpunt 2.5".
		name = "wegpunt " + wegNummer + "." + wegpuntNummer;
		tag = "wegpunt";
	}
}
