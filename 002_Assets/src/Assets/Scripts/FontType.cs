/*
 * Two font styles, normal and special, used to choose a font.
 */
using System;

[Serializable]
public enum FontType : int
{
	Normal = 0,
	Special = 1
}
