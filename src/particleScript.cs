/*
 * Moves this object's renderer to the smiley sorting layer when it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class particleScript : MonoBehaviour
{
	public particleScript()
	{
	}

	public virtual void Start()
	{
		renderer.sortingLayerName = "smiley";
	}

	public virtual void Main()
	{
	}
}
