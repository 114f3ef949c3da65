/*
 * Names easing modes: none, in, out, or both in and out.
 */
using System;

[Serializable]
public enum EaseType : int
{
	None = 0,
	In = 1,
	Out = 2,
	InOut = 3
}
