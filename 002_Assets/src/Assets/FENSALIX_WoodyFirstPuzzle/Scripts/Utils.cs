/*
 * Static helpers: a timestamp in seconds, in-place array shuffles and a camera lookup by name.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Utils : MonoBehaviour {
	
	static public int getTimeStamp(){
		// Counts from 08:00 UTC on 1 Jan 1970, so the result is 28800 less than Unix time for the
		// same moment.
		DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		return (int)(DateTime.UtcNow - epochStart).TotalSeconds;
	}
	
	static public UnityScript.Lang.Array randomizeArray(UnityScript.Lang.Array arr){
		for (var i = arr.length-1; i > 0; i--) {
			// Integer Range excludes its upper bound, so i + 1 lets an element stay in place; this
			// Fisher-Yates shuffle changes and returns the same array.
			var r = UnityEngine.Random.Range(0, i + 1);
			var tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
		return arr;
	}
	
	static public System.Object[] randomizeBuiltinArray(System.Object[] arr, int seed){
		// Sets Unity's global seed, so equal seeds give equal orders and later Random calls
		// elsewhere continue from it.
		UnityEngine.Random.seed = seed;
		for (var i = arr.Length-1; i > 0; i--) {
			var r = UnityEngine.Random.Range(0, i + 1);
			var tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
		return arr;
	}
	
	static public Camera getCamera(string name){
		Camera theCamera = null;
		int lenght = Camera.allCameras.Length;
		for(int i=0; i<lenght; i++){
			Camera	actualCam = Camera.allCameras[i];
			// There is no break, so with several cameras of the same name the last one wins; if
			// none matches, a warning is logged and null is returned.
			if(actualCam.name == name)
				theCamera = actualCam;
		}
		if(theCamera == null)
			Debug.LogWarning("_-_-_ NO CAMERA _-_-_-_");
		return theCamera;
	}
}
