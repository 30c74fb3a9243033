/*
 * Holds one arrival: a participant type paired with a time-until-arrival value.
 */
using System;

[Serializable()]
public class Aankomst
{
	public DeelnemerType deelnemerType;
	public float tijdTotAankomst;

	public Aankomst(DeelnemerType type_in, float tijd_in)
	{
		deelnemerType = type_in;
		tijdTotAankomst = tijd_in;
	}

}
