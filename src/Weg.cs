/*
 * A road keeps its waypoints, the participants spawned on it and a queue of pending arrival
 * timers. Waypoints come first: VoegPuntToe turns level coordinates into scaled world objects, and
 * VoegDeelnemerToe needs at least two of them, because it places a participant at a free spot
 * beyond the screen edge next to the first waypoint and aims it at the second. Each frame
 * UpdateWeg counts the timers down, hands due arrivals to the spawner, queues a replacement for
 * each and then updates every participant. Crash, VerhoogMoeilijkheid and HappyCombo act on all
 * participants of the road at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Weg
{
	public List<Wegpunt> wegPunten;
	public List<Deelnemer> wegDeelnemers;
	/// <summary>
	/// The constructor leaves this at 0, so it must be set before VoegAankomstToe divides 60 by it.
	/// </summary>
	public float autoPerMinuut;
	public List<Aankomst> aankomsten;
	public int wegNummer;
	/// <summary>
	/// Id given to the next participant; raised by one after each VoegDeelnemerToe.
	/// </summary>
	public int deelnemerCounter;
	public List<DeelnemerObjecten> deelnemerObjectenLijst;
	/// <summary>
	/// Starts at 1.0 and is passed to every newly created participant, so later spawns inherit the
	/// current difficulty.
	/// </summary>
	public float moeilijkheidsfactor;
	public GameObject deelnemerPrefab;
	public GameObject rookPrefab;
	public GameObject smileyPrefab;
	public GameObject wegpuntPrefab;
	public Spawner spawner;

	public Weg(int wegnummer_in, List<DeelnemerObjecten> deelnemerObjectenLijst_in, GameObject wegpuntObj, GameObject deelnemerObj, GameObject rookObj, GameObject smileyObj, Spawner spawner_in)
	{
		wegNummer = wegnummer_in;
		deelnemerObjectenLijst = deelnemerObjectenLijst_in;
		wegPunten = new List<Wegpunt>();
		wegDeelnemers = new List<Deelnemer>();
		aankomsten = new List<Aankomst>();
		moeilijkheidsfactor = 1.0f;
		wegpuntPrefab = wegpuntObj;
		deelnemerPrefab = deelnemerObj;
		rookPrefab = rookObj;
		smileyPrefab = smileyObj;
		spawner = spawner_in;
	}

	/// <summary>
	/// Level coordinates map to world space as leftBorder + x * positieFactor and -topBorder - y *
	/// positieFactor; y is negated because level y grows downward. Example: leftBorder 10, x 100,
	/// factor 0.5 gives world x 60.
	/// </summary>
	public virtual void VoegPuntToe(int nummer_in, int x_in, int y_in, int punten_in, float snelheidsFactor,
		float positieFactor, float leftBorderMenu, float topBorderMenu)
	{
		GameObject wegpunt = (GameObject)UnityEngine.Object.Instantiate(
			                 wegpuntPrefab,
			                 new Vector3(leftBorderMenu + x_in * positieFactor, -topBorderMenu - y_in * positieFactor, 0),
			                 Quaternion.identity);
		wegpunt.transform.localScale = new Vector3(positieFactor, positieFactor, positieFactor);
		// The prefab must carry a Wegpunt component, otherwise the cast yields null and the next
		// line throws.
		wegPunten.Add(wegpunt.GetComponent("Wegpunt") as Wegpunt);
		wegPunten[wegPunten.Count - 1].SetWegpuntEigenschappen(wegNummer, nummer_in, x_in, y_in, punten_in, snelheidsFactor);
	}

	public virtual void VoegDeelnemerToe(DeelnemerType type_in, float positieFactor, float leftBorder, float topBorder)
	{
		// The free spot is found in level coordinates and converted to world space with the same
		// mapping as the waypoints.
		var vrijePositie = GetVrijePositie(positieFactor, leftBorder, topBorder);
		var deelnemer = (GameObject)UnityEngine.Object.Instantiate(
			                deelnemerPrefab,
			                new Vector3(leftBorder + vrijePositie.x * positieFactor, -topBorder - vrijePositie.y * positieFactor, 0),
			                Quaternion.identity);
		wegDeelnemers.Add(deelnemer.GetComponent("Deelnemer") as Deelnemer);
		var handigeFuncties = new HandigeFuncties();
		// The heading runs from waypoint 0 to waypoint 1, so the road needs at least two waypoints
		// before any participant is added.
		var hoek = handigeFuncties.BerekenLijnRichting(wegPunten[0].wegpuntPositie.x, wegPunten[0].wegpuntPositie.y,
			wegPunten[1].wegpuntPositie.x, wegPunten[1].wegpuntPositie.y);
		// The appearance is picked at random from the whole list, since Random.Range with ints
		// excludes the upper bound; the list must not be empty.
		wegDeelnemers[wegDeelnemers.Count - 1].SetDeelnemerEigenschappen(wegNummer, deelnemerCounter, type_in,
			deelnemerObjectenLijst[UnityEngine.Random.Range(0, deelnemerObjectenLijst.Count)], (int)vrijePositie.x, (int)vrijePositie.y,
			hoek, positieFactor, leftBorder, topBorder, moeilijkheidsfactor,
			rookPrefab, smileyPrefab);

		deelnemerCounter++;
	}

	/// <summary>
	/// Checks which screen edge the first waypoint lies on (x 0, x 2728, y 0 or y 1536) and steps
	/// outward in 100-unit cells, raycasting outward from a point set 150 units inside the edge,
	/// until a ray hits nothing; the spot returned is one cell beyond that. Example for the left
	/// edge with factor 1: at i = 1 the ray starts at leftBorder + 50, and if clear, x becomes
	/// -200. If no cell is clear within 299 steps, or the waypoint is on no edge, the unset
	/// coordinate stays 0; for a corner waypoint, the later check overwrites the earlier one.
	/// </summary>
	public virtual Vector2 GetVrijePositie(float positieFactor, float leftBorder, float topBorder)
	{
		Vector2 vrijePositie = new Vector2();
		var gevonden = false;
		int i;

		var binnenRand = 150 * positieFactor;
		var binnenRandAfgerond = (int)binnenRand;
		int vakGrootte = 100;
		int maxVakken = 300;

		if (wegPunten[0].wegpuntPositie.x == 0)
		{
			gevonden = false;
			vrijePositie.y = wegPunten[0].wegpuntPositie.y;
			for (i = 1; !gevonden && i < maxVakken; i++)
			{
				if (Physics2D.Raycast(new Vector2(leftBorder + binnenRandAfgerond - i * vakGrootte * positieFactor, -topBorder - vrijePositie.y * positieFactor),
					    -Vector2.right).collider == null)
				{
					vrijePositie.x = -(i + 1) * vakGrootte;
					gevonden = true;
					break;
				}
			}
		}

		if (wegPunten[0].wegpuntPositie.x == 2728)
		{
			gevonden = false;
			vrijePositie.y = wegPunten[0].wegpuntPositie.y;
			for (i = 1; !gevonden && i < maxVakken; i++)
			{
				if (
					Physics2D.Raycast(new Vector2(leftBorder - binnenRandAfgerond + wegPunten[0].wegpuntPositie.x * positieFactor + i * vakGrootte * positieFactor,
						-topBorder - vrijePositie.y * positieFactor), Vector2.right).collider == null)
				{
					vrijePositie.x = wegPunten[0].wegpuntPositie.x + (i + 1) * vakGrootte;
					gevonden = true;
					break;
				}
			}
		}


		if (wegPunten[0].wegpuntPositie.y == 0)
		{
			gevonden = false;
			vrijePositie.x = wegPunten[0].wegpuntPositie.x;
			for (i = 1; !gevonden && i < maxVakken; i++)
			{
				// The probe height is truncated to whole world units.
				var proefY = (int)(-topBorder - binnenRandAfgerond + i * vakGrootte * positieFactor);
				if (
					Physics2D.Raycast(new Vector2(leftBorder + vrijePositie.x * positieFactor, proefY), Vector2.up).collider ==
					null)
				{
					vrijePositie.y = -(i + 1) * vakGrootte;
					gevonden = true;
					break;
				}
			}
		}

		if (wegPunten[0].wegpuntPositie.y == 1536)
		{
			gevonden = false;
			vrijePositie.x = wegPunten[0].wegpuntPositie.x;
			for (i = 1; !gevonden && i < maxVakken; i++)
			{
				var proefY = (int)(-topBorder - (wegPunten[0].wegpuntPositie.y + i * vakGrootte) * positieFactor + binnenRandAfgerond);
				if (Physics2D.Raycast(new Vector2(leftBorder + vrijePositie.x * positieFactor, proefY), -Vector2.up).collider ==
				    null)
				{
					vrijePositie.y = wegPunten[0].wegpuntPositie.y + (i + 1) * vakGrootte;
					gevonden = true;
					break;
				}
			}
		}
		return vrijePositie;
	}

	public virtual void VoegAankomstToe(DeelnemerType type_in)
	{
		// 60 / autoPerMinuut is the mean gap in seconds; 4 cars per minute gives 15.
		VoegAankomstToeTijd(type_in, HandigeFuncties.PoissonRandomNumber(60 / autoPerMinuut));
	}

	public virtual void VoegAankomstToeTijd(DeelnemerType type_in, float tijd)
	{
		aankomsten.Add(new Aankomst(type_in, tijd));
	}

	/// <summary>
	/// Due arrivals are gathered first and removed afterwards, because removing from aankomsten
	/// while enumerating it would throw.
	/// </summary>
	public virtual void UpdateWeg(float stap, float positieFactor, float leftBorder, float topBorder)
	{
		var aankomstVerwijderen = new List<Aankomst>();
		foreach (Aankomst aankomst in aankomsten)
		{
			aankomst.tijdTotAankomst -= stap;
			if (aankomst.tijdTotAankomst <= 0)
			{
				spawner.VoegWachterToe(this, aankomst.deelnemerType);
				aankomstVerwijderen.Add(aankomst);
			}
		}

		foreach (Aankomst aankomst in aankomstVerwijderen)
		{
			// Each due arrival is replaced by a new Auto arrival whatever its own type, so the
			// number of pending timers stays constant; any overshoot below zero is dropped.
			VoegAankomstToe(DeelnemerType.Auto);
			aankomsten.Remove(aankomst);
		}

		foreach (Deelnemer deelnemer in wegDeelnemers)
		{
			deelnemer.UpdateDeelnemer(stap);
		}
	}

	public virtual void Crash()
	{
		// Clearing the timers stops any further spawns from this road.
		aankomsten.Clear();
		foreach (Deelnemer deelnemer in wegDeelnemers)
		{
			deelnemer.SetHumeur(DeelnemerStatus.Gecrasht);
		}
	}

	public virtual void VerhoogMoeilijkheid()
	{
		// 100 maal verhogen zou moeten resulteren in een factor 50
		var verhoging = 1.04f;
		moeilijkheidsfactor *= verhoging;
		autoPerMinuut *= verhoging;
		// Only participants already on the road are changed here; new ones get the raised factor
		// through SetDeelnemerEigenschappen.
		foreach (Deelnemer deelnemer in wegDeelnemers)
		{
			// Dividing the mood thresholds makes participants reach the next mood sooner.
			deelnemer.tijdOngeduldig = deelnemer.tijdOngeduldig * (1 / verhoging);
			deelnemer.tijdBoos = deelnemer.tijdBoos * (1 / verhoging);
			deelnemer.tijdWoedend = deelnemer.tijdWoedend * (1 / verhoging);
			deelnemer.snelheid = deelnemer.snelheid * verhoging;
			deelnemer.basisSnelheid = deelnemer.basisSnelheid * verhoging;
		}
	}

	public virtual void HappyCombo()
	{
		foreach (var deelnemer in wegDeelnemers)
		{
			deelnemer.SetHumeur(DeelnemerStatus.Blij);
			// Resetting the wait time keeps the happy mood from lapsing right away.
			deelnemer.wachttijd = 0;
		}
	}
}
