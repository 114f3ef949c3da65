// Stand-in for UnityScript.Lang.Array (Unity's script runtime): the JavaScript-like list of UnityScript.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();
		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public int Push(object value) { items.Add(value); return items.Count; }
		public System.Array ToBuiltin(Type elementType)
		{
			System.Array a = System.Array.CreateInstance(elementType, items.Count);
			for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
			return a;
		}
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		public static implicit operator Array(System.Array a)
		{
			if (a == null) return null;
			Array r = new Array();
			foreach (object o in a) r.items.Add(o);
			return r;
		}
	}
}
