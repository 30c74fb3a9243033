/*
 * Has leeg as its first, default member, then four members whose names stand as given.
 */
using System;

[Serializable]
public enum Leaderboards
{
	leeg,
	CgkI2ILLyNIPEAIQAg,
	CgkI2ILLyNIPEAIQAw,
	CgkI2ILLyNIPEAIQBA,
	CgkI2ILLyNIPEAIQBQ,
}
