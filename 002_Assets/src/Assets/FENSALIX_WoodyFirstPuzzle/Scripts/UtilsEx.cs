/*
 * Encodes text as Base64 of its UTF-8 bytes, through one static helper.
 */
using UnityEngine;
using System;
using System.Text;

[System.Serializable]
public class UtilsEx : MonoBehaviour {
	
	static public string ConvertStringToBase64(string text){
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
	}
}
