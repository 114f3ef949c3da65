// Stand-in for Prime31's Flurry analytics plug-in (FlurryAnalytics), its Utils.logObject and Json.jsonEncode: events are recorded and printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public static class FlurryAnalytics
	{
		static public readonly List<(string name, Dictionary<string, string> parameters)> events = new List<(string, Dictionary<string, string>)>();

		static FlurryAnalytics() { Host.OnReset += () => events.Clear(); }

		/// <summary>
		/// Unlike the plug-in, this stub sends nothing to Flurry and ignores isTimed; it only
		/// records and prints the event.
		/// </summary>
		static public void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed)
		{
			events.Add((eventName, parameters == null ? null : new Dictionary<string, string>(parameters)));
			Console.WriteLine("Flurry event " + eventName + (parameters == null ? "" : " {" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "}"));
		}
	}

	public static class Utils
	{
		static public void logObject(object obj)
		{
			if (obj is IEnumerable list && !(obj is string)) foreach (object o in list) Console.WriteLine(o);
			else Console.WriteLine(obj);
		}
	}

	public static class Json
	{
		static public string jsonEncode(object obj) { return System.Text.Json.JsonSerializer.Serialize(obj); }
	}
}
