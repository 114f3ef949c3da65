/*
 * Keeps a static list of clickable GameObjects, each stored with a callback name, a target, a
 * camera and optional parameters. Each frame, Update walks the list. When CursorUtils reports a
 * Down state and a ray from an entry's camera hits that entry's collider or rigidbody, it sends
 * the callback to the target and stops for that frame. Clients add themselves on start and remove
 * themselves on destroy, and destroying any InteractionUtils clears the whole list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InteractionUtils : MonoBehaviour
{
	[NonSerialized]
	public static int raycastDepth = 100;

	
	[NonSerialized]
	private static List<Hashtable> objects = new List<Hashtable>();

	
	
	
	public static void addObject(GameObject go, string callback, GameObject callbackTarget, Camera cam, Hashtable @params)
	{
		// An object with neither a collider nor a rigidbody is only reported and never stored,
		// since the raycast could not hit it.
		if (go.collider != null || go.rigidbody != null)
		{
			objects.Add(new Hashtable {
				{ "go", go },
				{ "callback", callback },
				{ "callbackTarget", callbackTarget },
				{ "cam", cam },
				{ "params", @params }
			});
		}
		else
			print("YOU NEED TO ADD COLLIDER OR RIGIDBODY TO THE OBJECT YOU WANT TO CLICK !!!");
	}	
	
	
	public static void addObject(GameObject go, string callback, GameObject callbackTarget, Camera cam)
	{
		addObject(go, callback, callbackTarget, cam, null);
	}
	
	
	public static void addObject(GameObject go, string callback, GameObject callbackTarget)
	{
		addObject(go, callback, callbackTarget, Camera.main, null);
	}
	

	/// <summary>
	/// Removes only the first entry for this GameObject; a second registration of the same object
	/// stays in the list.
	/// </summary>
	public static void removeObject(GameObject go)
	{		
		for (int i = 0; i < objects.Count; i++)
		{
			Hashtable ht = objects[i];			
			GameObject go2 = (GameObject) ht["go"];
			
			if (go == go2) {
				objects.RemoveAt(i);
				break;
			}
		}
	}
	

	public virtual void Update()
	{
		for (int i = 0; i < objects.Count; i++)
		{
			Hashtable ht = objects[i];
			
			Camera cam = (Camera) ht["cam"];
			
			if (CursorUtils.ray(cam) != null && CursorUtils.hitState() == HitState.Down)
			{
				RaycastHit hit = new RaycastHit();			
				
				// Only the nearest hit within raycastDepth units counts, so a registered object
				// behind another collider is not reached.
				if (Physics.Raycast((Ray) CursorUtils.ray(cam), out hit, raycastDepth)){
					GameObject go = (GameObject) ht["go"];
		
					if ((go.collider != null && hit.collider == go.collider) || 
						(go.rigidbody != null && hit.rigidbody == go.rigidbody))
					{
						GameObject callbackTarget = (GameObject) ht["callbackTarget"];
						
						callbackTarget.SendMessage((string) ht["callback"], ht["params"], SendMessageOptions.DontRequireReceiver);					
						break;
					}
				}
			}
		}
	}
	
	
	public virtual void  OnDestroy()
	{
		objects.Clear();
	}
}
