/*
 * Four puzzle difficulty tiers; stored difficulty ints are compared against these values.
 */
using System;

[Serializable]
public enum Difficulty : int
{
	Easy = 0,
	Medium = 1,
	Hard = 2,
	Expert = 3
}
