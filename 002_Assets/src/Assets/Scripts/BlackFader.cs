/*
 * Fades the screen to black and back by changing the alpha of this object's material a little each
 * frame, inside coroutines the caller starts. The counter lets a newer fade end an older one that
 * is still running, so the two don't push the alpha in turns.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BlackFader : MonoBehaviour {
	
	static public BlackFader instance;
	
	public float fadeTime = 0.5f;
	
	// every fade takes a new number; an older fade loop stops when it sees a newer one
	private int fadeCounter = 0;
	
	public void Awake(){
		if(instance){
			print("Only one instance of the BlackFader script in a scene is allowed");
		}
		else{
			instance = this;
		}
	}
	
	// screen goes black
	public IEnumerator fadeIn(){
		int fadeId = ++fadeCounter;
		renderer.enabled = true;
		
		while(true){
			Color color = renderer.material.color;
			color.a = Mathf.Min(1f, color.a + fadeStep(fadeTime));
			renderer.material.color = color;
			
			if(color.a >= 1f)
				break;
			
			yield return null;
			
			if(fadeId != fadeCounter)
				yield break;
		}
	}
	
	public IEnumerator fadeOut(){
		return fadeOut(false);
	}
	
	// screen comes back from black
	public IEnumerator fadeOut(bool quick){
		int fadeId = ++fadeCounter;
		float time = quick ? fadeTime / 2f : fadeTime;
		
		while(true){
			Color color = renderer.material.color;
			color.a = Mathf.Max(0f, color.a - fadeStep(time));
			renderer.material.color = color;
			
			if(color.a <= 0f)
				break;
			
			yield return null;
			
			if(fadeId != fadeCounter)
				yield break;
		}
		
		renderer.enabled = false;
	}
	
	private float fadeStep(float time){
		if(time <= 0f)
			return 1f;
		// With fadeTime 0.5 at 30 frames a second, each step moves the alpha by about 0.067, so a
		// full fade takes 15 frames; a time of zero or less finishes in one step.
		return Time.deltaTime / time;
	}
}
