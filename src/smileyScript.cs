/*
 * Plays mood sounds through this object's audio source; the happy sound is skipped on the first
 * call only, because blijCounter is raised after the check.
 */
using System;
using UnityEngine;

[Serializable]
public class smileyScript : MonoBehaviour
{
	public int blijCounter;
	public AudioClip blijGeluid;
	public AudioClip boosGeluid;
	public AudioClip woedendGeluid;

	public smileyScript()
	{
	}

	public virtual void SpeelBlijGeluid()
	{
		if (blijCounter > 0)
		{
			// Looks up the parent by name, so the first object with that name is used, and logs
			// its participant status.
			Debug.Log((GameObject.Find(transform.parent.name).GetComponent("Deelnemer") as Deelnemer).deelnemerStatus);
			audio.PlayOneShot(blijGeluid, 1F);
		}
		blijCounter++;
	}

	public virtual void SpeelBoosGeluid()
	{
		audio.PlayOneShot(boosGeluid, 1F);
	}

	public virtual void SpeelWoedendGeluid()
	{
		audio.PlayOneShot(woedendGeluid, 1F);
	}

	public virtual void Main()
	{
	}
}
