// Stand-in for Boo.Lang.Runtime.RuntimeServices (Unity's script runtime): the unboxing and equality that compiled UnityScript calls.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }
		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
		public static bool UnboxBoolean(object value) { return Convert.ToBoolean(value); }
		/// <summary>
		/// Only int, long, float and double compare as numbers here. Boo's runtime also compares
		/// other numeric types, such as short or byte, by value.
		/// </summary>
		public static bool EqualityOperator(object lhs, object rhs) { return IsNumber(lhs) && IsNumber(rhs) ? Convert.ToDouble(lhs) == Convert.ToDouble(rhs) : Equals(lhs, rhs); }
		static bool IsNumber(object o) { return o is int or long or float or double; }
	}
}
