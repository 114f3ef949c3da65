/*
 * Four hit states: up, down, and each without change.
 */
using System;

[Serializable]
public enum HitState : int
{
	Up = 0,
	Down = 1,
	UpNoChange = 2,
	DownNoChange = 3
}
