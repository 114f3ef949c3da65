/*
 * Hands out the Font and Material assets assigned in the Inspector to a single scene instance,
 * through static getters keyed by FontType and FontColor. Awake must run first to set the static
 * instance, because both getters read its fields and throw while it is unset. Both getters branch
 * on the editor flag and on the system language, but every branch holds the same mapping, so the
 * result depends only on the type and colour asked for.
 */
using System;
using UnityEngine;

[Serializable]
public class FontLocalizer : MonoBehaviour
{
	[NonSerialized]
	public static FontLocalizer instance;
	
	public Font ARIAL_BLACK_LATIN_FONT;
	public Font FACEBOLF_LATIN_CYRILLIC_FONT;
	
	public Material FONT_MAT_ARIAL_BLACK_WHITE;
	public Material FONT_MAT_ARIAL_BLACK_YELLOW;
	public Material FONT_MAT_ARIAL_BLACK_BLACK;
		
	public Material FONT_MAT_FACEBOLF_WHITE;
	public Material FONT_MAT_FACEBOLF_BLACK;
	public Material FONT_MAT_FACEBOLF_RED;
	public Material FONT_MAT_FACEBOLF_YELL;
	public Material FONT_MAT_FACEBOLF_GREY;

	/// <summary>
	/// The first instance to wake takes the static slot; later ones only print a warning and are
	/// never used. Unity's object truth test treats a destroyed instance as unset, so a copy in a
	/// new scene can take over.
	/// </summary>
	public virtual void  Awake()
	{
		if (instance) 
			print("Only one instance of the FontLocalizer script in a scene is allowed");
		else
			instance = this;
	}

	/// <summary>
	/// Normal maps to the Arial Black font and Special to the Facebolf one, in the editor and for
	/// every language alike; only a FontType value outside these two reaches the final null.
	/// </summary>
	public static Font getFont(FontType fontType)
	{
		if (!Application.isEditor) 
		{
			switch(Application.systemLanguage)
			{
			case SystemLanguage.English:
				switch (fontType)
				{
				case FontType.Normal:		return instance.ARIAL_BLACK_LATIN_FONT;
				case FontType.Special:		return instance.FACEBOLF_LATIN_CYRILLIC_FONT;
				}
				
				break;
			default:
				switch (fontType)
				{
				case FontType.Normal:		return instance.ARIAL_BLACK_LATIN_FONT;
				case FontType.Special:		return instance.FACEBOLF_LATIN_CYRILLIC_FONT;
				}
				
				break;
			}
		} 
		else 
		{
			switch (fontType)
			{
			case FontType.Normal:		return instance.ARIAL_BLACK_LATIN_FONT;
			case FontType.Special:		return instance.FACEBOLF_LATIN_CYRILLIC_FONT;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Picks a material by font type, then by colour, with the same table on every branch. Normal
	/// has white, black and yellow, so asking it for Red or Grey leaves the inner switch and
	/// returns null, as does an unknown type. Special covers all five colours, e.g. (Special, Grey)
	/// gives FONT_MAT_FACEBOLF_GREY.
	/// </summary>
	public static Material getFontColor(FontType fontType, FontColor color)
	{
		if (!Application.isEditor) 
		{
			switch(Application.systemLanguage)
			{
			case SystemLanguage.English:
				switch (fontType)
				{
				case FontType.Normal:
					switch (color)
					{
					case FontColor.White:		return instance.FONT_MAT_ARIAL_BLACK_WHITE;
					case FontColor.Black:		return instance.FONT_MAT_ARIAL_BLACK_BLACK;
					case FontColor.Red:			break;
					case FontColor.Yellow:		return instance.FONT_MAT_ARIAL_BLACK_YELLOW;
					}
					break;
				case FontType.Special:
					switch (color)
					{
					case FontColor.White:		return instance.FONT_MAT_FACEBOLF_WHITE;
					case FontColor.Black:		return instance.FONT_MAT_FACEBOLF_BLACK;
					case FontColor.Red:			return instance.FONT_MAT_FACEBOLF_RED;
					case FontColor.Yellow:		return instance.FONT_MAT_FACEBOLF_YELL;
					case FontColor.Grey:		return instance.FONT_MAT_FACEBOLF_GREY;
					}
					break;
				}
				
				break;
			default:
				switch (fontType)
				{
				case FontType.Normal:
					switch (color)
					{
					case FontColor.White:		return instance.FONT_MAT_ARIAL_BLACK_WHITE;
					case FontColor.Black:		return instance.FONT_MAT_ARIAL_BLACK_BLACK;
					case FontColor.Red:			break;
					case FontColor.Yellow:		return instance.FONT_MAT_ARIAL_BLACK_YELLOW;
					}
					break;
				case FontType.Special:
					switch (color)
					{
					case FontColor.White:		return instance.FONT_MAT_FACEBOLF_WHITE;
					case FontColor.Black:		return instance.FONT_MAT_FACEBOLF_BLACK;
					case FontColor.Red:			return instance.FONT_MAT_FACEBOLF_RED;
					case FontColor.Yellow:		return instance.FONT_MAT_FACEBOLF_YELL;
					case FontColor.Grey:		return instance.FONT_MAT_FACEBOLF_GREY;
					}
					break;
				}
				break;
			}
		} 
		else 
		{
			switch (fontType)
			{
			case FontType.Normal:
				switch (color)
				{
				case FontColor.White:		return instance.FONT_MAT_ARIAL_BLACK_WHITE;
				case FontColor.Black:		return instance.FONT_MAT_ARIAL_BLACK_BLACK;
				case FontColor.Red:			break;
				case FontColor.Yellow:		return instance.FONT_MAT_ARIAL_BLACK_YELLOW;
				}
				break;
			case FontType.Special:
				switch (color)
				{
				case FontColor.White:		return instance.FONT_MAT_FACEBOLF_WHITE;
				case FontColor.Black:		return instance.FONT_MAT_FACEBOLF_BLACK;
				case FontColor.Red:			return instance.FONT_MAT_FACEBOLF_RED;
				case FontColor.Yellow:		return instance.FONT_MAT_FACEBOLF_YELL;
				case FontColor.Grey:		return instance.FONT_MAT_FACEBOLF_GREY;
				}
				break;
			}
		}
		
		return null;
	}
}
