/*
 * Five font colors, passed with a font type to pick a material.
 */
using System;

[Serializable]
public enum FontColor : int
{
	White = 0,
	Grey = 1,
	Yellow = 2,
	Black = 3,
	Red = 4
}
