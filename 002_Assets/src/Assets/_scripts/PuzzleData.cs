/*
 * Reads puzzle definitions from XML: the bundled TextAsset, or, when USING_LOCAL_XML is false, a
 * download that falls back to the bundled file on error. parseData sets scoring constants on
 * Configuration, then builds PUZZLE_DATA, a table of per-puzzle hashtables keyed by puzzle id,
 * plus one id array per difficulty. The table and the id arrays are replaced only once every
 * puzzle node has been parsed.
 */
using System;
using System.Collections;
using System.Xml;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PuzzleData : MonoBehaviour
{
	public TextAsset xmlData;

	private string PUZZLE_DATA_URL = "http://public.velsato.example/mobile/slidemeout/puzzleData.xml";
	
	[NonSerialized]
	public static bool USING_LOCAL_XML = true;

	
	[NonSerialized]	
	public static string[] PUZZLE_IDS_EASY = new string[] {};
	[NonSerialized]
	public static string[] PUZZLE_IDS_MEDIUM = new string[] {};
	[NonSerialized]
	public static string[] PUZZLE_IDS_HARD = new string[] {};
	[NonSerialized]
	public static string[] PUZZLE_IDS_EXPERT = new string[] {};
	
	[NonSerialized]
	public static Hashtable PUZZLE_DATA = new Hashtable {
	};
	
	
	public virtual IEnumerator  loadPuzzleDataXML()
	{
		if (USING_LOCAL_XML)
			loadLocalXml();
		else
		{
			var www = new WWW(PUZZLE_DATA_URL);
			
			yield return www;
			if (www.error == null)
			{
				var xmlDoc = new XmlDocument();		
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(www.data);
				
				parseData(xmlDoc);
			}
			else
			{
				Debug.Log("ERROR: " + www.error);
				loadLocalXml();
			}
		}
	}
	
	
	private void loadLocalXml()
	{
		var xmlDoc = new XmlDocument();		
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(this.xmlData.text);
		
		parseData(xmlDoc);
	}
	
	

	/// <summary>
	/// The six Configuration values are written first, so they change even if a later puzzle node
	/// fails to parse.
	/// </summary>
	private void parseData(XmlDocument xmlDoc)
	{
		Configuration.STARS_MULTIPLIER_BRONZE = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/starsMultiplierBronze").InnerText);
		Configuration.STARS_MULTIPLIER_SILVER = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/starsMultiplierSilver").InnerText);
		Configuration.STARS_MULTIPLIER_GOLD = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/starsMultiplierGold").InnerText);
		
		Configuration.POINTS_COEF_1 = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/pointsCoef1").InnerText);
		Configuration.POINTS_COEF_2 = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/pointsCoef2").InnerText);
		Configuration.POINTS_COEF_3 = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/pointsCoef3").InnerText);
		
		var ht = new Hashtable();		
		var easy = new UnityScript.Lang.Array();
		var medium = new UnityScript.Lang.Array();
		var hard = new UnityScript.Lang.Array();
		var expert = new UnityScript.Lang.Array();
		
		// Every child node read here with SelectSingleNode is required except commingSoon; a
		// missing one yields null and throws on InnerText.
		foreach(XmlNode puzzleNode in xmlDoc.SelectNodes("puzzles/puzzleData"))
		{
			var puzzleHt = new Hashtable();
			
			var puzzleId = puzzleNode.SelectSingleNode("puzzleId").InnerText;
			
			
			puzzleHt["target2Stars"] = UnityBuiltins.parseInt(puzzleNode.SelectSingleNode("target2Stars").InnerText);
			puzzleHt["target3Stars"] = UnityBuiltins.parseInt(puzzleNode.SelectSingleNode("target3Stars").InnerText);
			// Only the exact text "true" counts; "True" or "1" reads as false.
			puzzleHt["unlockedDefault"] = puzzleNode.SelectSingleNode("unlockedDefault").InnerText == "true";
			puzzleHt["difMultiplier"] = UnityBuiltins.parseFloat(puzzleNode.SelectSingleNode("difMultiplier").InnerText);
			
			
			var commingSoon = false;
			
			if(puzzleNode.SelectSingleNode("commingSoon") != null)
				commingSoon = puzzleNode.SelectSingleNode("commingSoon").InnerText == "true";
				
			puzzleHt["commingSoon"] = commingSoon;
			
			
			var difficulty = UnityBuiltins.parseInt(puzzleNode.SelectSingleNode("level").Attributes["difficulty"].Value);
			
			puzzleHt["difficulty"] = difficulty;
			
			
			// A difficulty value that matches no Difficulty case still lands in PUZZLE_DATA but in
			// no id array.
			switch (difficulty)
			{
			case (int)Difficulty.Easy:	easy.Push(puzzleId);	break;
			case (int)Difficulty.Medium:	medium.Push(puzzleId);	break;
			case (int)Difficulty.Hard:	hard.Push(puzzleId);	break;
			case (int)Difficulty.Expert:	expert.Push(puzzleId);	break;
			}			
			
			
			var ll = new UnityScript.Lang.Array();
			
			// Cube hashtables keep the order of the cube nodes under level.
			foreach(XmlNode cubeNode in puzzleNode.SelectNodes("level/cube"))
			{				
				var cubeHt = new Hashtable();
				
				var posx = UnityBuiltins.parseInt(cubeNode.Attributes["posx"].Value);
				cubeHt["posx"] = posx;
				
				var posy = UnityBuiltins.parseInt(cubeNode.Attributes["posy"].Value);
				cubeHt["posy"] = posy;
				
				var type = cubeNode.Attributes["type"].Value;
				cubeHt["type"] = type;
				
				var size = UnityBuiltins.parseInt(cubeNode.Attributes["size"].Value);
				cubeHt["size"] = size;
				
				var isTarget = cubeNode.Attributes["istarget"].Value == "true";
				cubeHt["isTarget"] = isTarget;
				
				
				ll.Push(cubeHt);
			}
			
			
			var levelCubes = (Hashtable[]) ll.ToBuiltin(typeof(Hashtable));
			
			puzzleHt["levelCubes"] = levelCubes;
					
			
			// A repeated puzzleId replaces the earlier entry here, while its id has already been
			// pushed onto a difficulty list a second time.
			ht[puzzleId] = puzzleHt;			
		}
		
		
		// New arrays and a new table are assigned rather than edited in place, so references taken
		// earlier keep the old data.
		PUZZLE_DATA = ht;
		
			
		var easyArray = (string[])easy.ToBuiltin(typeof(string));
		var mediumArray = (string[])medium.ToBuiltin(typeof(string));
		var hardArray = (string[])hard.ToBuiltin(typeof(string));
		var expertArray = (string[])expert.ToBuiltin(typeof(string));
			
		PUZZLE_IDS_EASY = easyArray;
		PUZZLE_IDS_MEDIUM = mediumArray;
		PUZZLE_IDS_HARD = hardArray;
		PUZZLE_IDS_EXPERT = expertArray;
	}
}
