// Stand-in for the OpenUDID plug-in (OpenUDID, OpenUdidAndroid): the device's id, made once per run; opted out it gives zeros.
using System;
using UnityEngine;

public static class OpenUDID
{
	static readonly string id = (Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N")).Substring(0, 40);
	static bool optedOut;

	static OpenUDID() { Host.OnReset += () => optedOut = false; }

	public static string value() { return optedOut ? new string('0', id.Length) : id; }
	public static string GetUDID() { return value(); }
	public static void setOptOut(bool optOutValue) { optedOut = optOutValue; }
}

public static class OpenUdidAndroid
{
	public static string getOpenUDID() { return OpenUDID.value(); }
}
