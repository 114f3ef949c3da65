/*
 * Vertical alignment choices: top, bottom or center.
 */
using System;

[Serializable]
public enum VAlign : int
{
	Top = 0,
	Bottom = 1,
	Center = 2
}
