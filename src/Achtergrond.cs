using System;
using UnityEngine;

[Serializable]
public class achtergrond : MonoBehaviour
{
	public TrafficGame trafficGame;

	public achtergrond()
	{
	}

	public new virtual void Start()
	{
	}

	public new virtual void Update()
	{
	}

	public new virtual void Main()
	{
	}
}
