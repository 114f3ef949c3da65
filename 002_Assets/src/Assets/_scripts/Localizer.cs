/*
 * Loads key/value strings from an XML TextAsset into a dictionary and serves them through static
 * getString calls on the single instance set in Awake. loadLocalisationXML must finish before any
 * lookup, because the dictionary is created there. It loads synchronously and then notifies the
 * GameObject with localisationLoaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

[Serializable]
public class Localizer : MonoBehaviour
{
	[NonSerialized]
	public static Localizer instance;

	public TextAsset enXml;
	
	private Dictionary<string, string> localData;
	
	public virtual void  Awake()
	{
		if (instance) 
			print("Only one instance of the Localizer script in a scene is allowed");
		else
			instance = this;
	}
	
	/// <summary>
	/// Replaces each {i} with params[i], so "Level {0} of {1}" with ["3", "20"] becomes "Level 3 of
	/// 20", then turns newline characters into the platform newline. A missing key is logged and
	/// yields null.
	/// </summary>
	public static string getString(string name, UnityScript.Lang.Array @params)
	{
		string str = null;
		instance.localData.TryGetValue(name, out str);
		
		if (str == null)
			Debug.LogError("STRING DOESN'T EXIST: ( " + name + " ) FOR LANG - " + Application.systemLanguage);
		else
		{
			if (@params != null)
			{				
				for (int i = 0; i < @params.length; i++)
					str = str.Replace("{" + i + "}", (string) @params[i]);
			}
				
				
			str = str.Replace("\n", Environment.NewLine);
			
			return str;
		}
		
		return null;
	}
	
	
	public static string getString(string name)
	{
		return getString(name, null);
	}

	public virtual IEnumerator  loadLocalisationXML()
	{
		if (!Application.isEditor) 
		{
			switch(Application.systemLanguage)
			{
			case SystemLanguage.English:
				loadLocalXml(this.enXml);
				break;
			default:
				loadLocalXml(this.enXml);
				break;
			}
		} 
		else 
		{
			loadLocalXml(this.enXml);
		}
		
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}
	
	
	private void loadLocalXml(TextAsset xmlData)
	{
		var xmlDoc = new XmlDocument();		
		// With no resolver, the parser fetches no external DTDs or entities.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlData.text);
		
		parseData(xmlDoc);
	}
	
	
	
	private void parseData(XmlDocument xmlDoc)
	{
		localData = new Dictionary<string, string>();
		
		foreach(XmlNode node in xmlDoc.SelectNodes("properties/entry"))
		{		
			// Each entry's key attribute is the lookup key; a repeated key keeps the text of the
			// last entry.
			localData[node.Attributes.GetNamedItem("key").Value] = node.InnerText.ToString();
		}		
		
		SendMessage("localisationLoaded", null, SendMessageOptions.DontRequireReceiver);
	}
}
