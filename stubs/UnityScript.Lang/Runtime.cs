// Stand-in for UnityScript.Lang.UnityRuntimeServices, and UnityEngine's UnityBuiltins (Unity's script runtime).
using System.Collections;
using System.Globalization;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator EmptyEnumerator { get { return System.Array.Empty<object>().GetEnumerator(); } }
	}
}

public static class UnityBuiltins
{
	public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
	public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
}
