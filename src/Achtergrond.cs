/*
 * MonoBehaviour that only holds a TrafficGame reference; its Start, Update and Main are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class achtergrond : MonoBehaviour
{
	public TrafficGame trafficGame;

	public achtergrond()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
