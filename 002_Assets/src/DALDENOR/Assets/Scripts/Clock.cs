/*
 * Adds frame time while running, so pauseClock and resumeClock stop and restart the count;
 * getSeconds rounds down to whole seconds.
 */
using UnityEngine;
using System.Collections;

public class Clock : MonoBehaviour {
	
	private float seconds = 0f;
	private bool running = true;
	
	public void Update(){
		if(running)
			seconds += Time.deltaTime;
	}
	
	public void pauseClock(){
		running = false;
	}
	
	public void resumeClock(){
		running = true;
	}
	
	public int getSeconds(){
		return Mathf.FloorToInt(seconds);
	}
}
