// Stand-in for Prime31's Etcetera Android plug-in (EtceteraAndroid): the web view, composers and progress dialog are recorded and printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		public record Email(string to, string subject, string body);
		static public readonly List<string> webViews = new List<string>(), smses = new List<string>();
		static public readonly List<Email> emails = new List<Email>();
		static public int progressDialogsHidden;

		static EtceteraAndroid() { Host.OnReset += () => { webViews.Clear(); smses.Clear(); emails.Clear(); progressDialogsHidden = 0; }; }

		/// <summary>
		/// Unlike the plug-in, which opens native views, this stub only records and prints each
		/// call, ignoring its bool flags.
		/// </summary>
		static public void showCustomWebView(string url, bool disableTitle, bool disableBackButton) { webViews.Add(url); Console.WriteLine("EtceteraAndroid web view: " + url); }
		static public void showEmailComposer(string toAddress, string subject, string text, bool isHTML) { emails.Add(new Email(toAddress, subject, text)); Console.WriteLine($"EtceteraAndroid e-mail to '{toAddress}', subject '{subject}':\n{text}"); }
		static public void showSMSComposer(string body) { smses.Add(body); Console.WriteLine("EtceteraAndroid SMS: " + body); }
		static public void hideProgressDialog() { progressDialogsHidden++; Console.WriteLine("EtceteraAndroid progress dialog hidden"); }
	}
}
