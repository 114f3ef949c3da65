/*
 * Turns mouse input (editor or web player) or touch input into one shared static cursor: a screen
 * position, a HitState and the latest touch movement. Update on an active component writes this
 * state once per frame, and the static accessors only read it, so without such a component the
 * state stays frozen. Down and Up last a single frame and then decay to DownNoChange and
 * UpNoChange. ray and cursorPosition3D project the stored screen position through a camera.
 */
using UnityEngine;

public class CursorUtils :  MonoBehaviour{
	
	/// <summary>
	/// Starts as released and unchanged, so ray returns null before any press.
	/// </summary>
	static HitState cursorState = HitState.UpNoChange;
	static Vector3 cursorPosition = Vector3.zero;
	static object 			mRay;
	static Vector2 deltaPos;
	static float deltaT;
	/// <summary>
	/// Per-instance and 0 at first; it lets the touch branch keep following the same finger.
	/// </summary>
	private int lastTouchId;
	
	public void Update(){
		// Only this branch reads the mouse; it never writes deltaPos or deltaT.
		if (Application.isEditor || Application.isWebPlayer) {
			//set the cursor position
			CursorUtils.cursorPosition = Input.mousePosition;
			
			//set the cursor state
			if(Input.GetButtonDown("Fire1"))
				CursorUtils.cursorState = HitState.Down;
			else if(Input.GetButtonUp("Fire1"))
				CursorUtils.cursorState = HitState.Up;
			else if(cursorState == HitState.Down)
				CursorUtils.cursorState = HitState.DownNoChange;
			else if(cursorState == HitState.Up)
				CursorUtils.cursorState = HitState.UpNoChange;
		}
		else
		{
			if(Input.touchCount > 0){
				Touch touch = default(Touch);
				// Looks for the finger tracked last frame and otherwise falls back to the first
				// touch: with fingers 0 and 3 down and lastTouchId 3, finger 3 is followed even
				// though finger 0 comes first.
				for (int j=0;j < Input.touches.Length; j++) {
					Touch t = Input.touches[j];
					if(t.fingerId == lastTouchId){
						touch = t;
						break;
					}else
						touch = Input.GetTouch(0);
				}
				
				// Stored so the next frame prefers this same finger.
				lastTouchId = touch.fingerId;
				CursorUtils.cursorPosition = new Vector3(touch.position.x, touch.position.y, 0);
				
				if(touch.phase == TouchPhase.Began) {
					cursorState = HitState.Down;
				}else if(touch.phase == TouchPhase.Moved) {
					
					if(cursorState == HitState.Down)
						cursorState = HitState.DownNoChange;
					else if(cursorState == HitState.Up)
						cursorState = HitState.UpNoChange;
					
					// Movement deltas are recorded only for Moved touches and keep their last
					// values otherwise.
					deltaPos = touch.deltaPosition;
					deltaT = touch.deltaTime;
					
				}else if(touch.phase == TouchPhase.Stationary) {
					if(cursorState == HitState.Down)
						cursorState = HitState.DownNoChange;
					else if(cursorState == HitState.Up)
						cursorState = HitState.UpNoChange;
				}else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					// Ended and Canceled both report Up for one frame.
					cursorState = HitState.Up;
				}
			}else if(cursorState == HitState.Down){
				// With no touches, the state still decays, and deltas are cleared only on the
				// frame Up turns into UpNoChange.
				cursorState = HitState.DownNoChange;
			}else if(cursorState == HitState.Up) {
				cursorState = HitState.UpNoChange;
				deltaPos = new Vector2(0,0);
				deltaT = 0;
			}
		}
	}

	public static  Vector2 deltaPosition(){
		return deltaPos;
	}

	public static  float deltaTime(){
		return deltaT;
	}
	
	public static object ray(Camera cam){
		// Returns a boxed Ray only while pressed and null otherwise, so callers must check for
		// null and cast.
		if(cursorState == HitState.Down || cursorState == HitState.DownNoChange){
			if(cam == null)
				cam = Camera.main;
			
			// Uses the stored screen position, not the live mouse or touch position.
			return cam.ScreenPointToRay(CursorUtils.cursorPosition);
		}
		return null;
	}
	
	public static object ray(){
		return CursorUtils.ray(Camera.main);
	}
	
	public static HitState hitState(){
		return CursorUtils.cursorState;
	}
	
	public static Vector3 cursorPositionPx(){
		return CursorUtils.cursorPosition;
	}
	
	/// <summary>
	/// ScreenToWorldPoint treats z as the distance from the camera, so distFromCam sets the depth
	/// of the result.
	/// </summary>
	public static Vector3 cursorPosition3D(float distFromCam, Camera cam){
		return cam.ScreenToWorldPoint(new Vector3(CursorUtils.cursorPosition.x, CursorUtils.cursorPosition.y, distFromCam));
	}
	
	public static Vector3 cursorPosition3D(float distFromCam){
		return Camera.main.ScreenToWorldPoint(new Vector3(CursorUtils.cursorPosition.x, CursorUtils.cursorPosition.y, distFromCam));
	}
	
	public static Vector3 cursorPosition3D(GameObject @object, Camera cam){
		// Uses the straight-line distance from the object to the camera as that depth.
		return cam.ScreenToWorldPoint(new Vector3(CursorUtils.cursorPosition.x, CursorUtils.cursorPosition.y, CursorUtils.distanceFromCam(@object, cam)));
	}
	
	public static Vector3 cursorPosition3D(GameObject @object){
		return Camera.main.ScreenToWorldPoint(new Vector3(CursorUtils.cursorPosition.x, CursorUtils.cursorPosition.y, CursorUtils.distanceFromCam(@object, Camera.main)));
	}
	
	public static float distanceFromCam(GameObject @object, Camera cam){
		return Vector3.Distance(@object.transform.position, cam.transform.position);
	}
	
	public static float distanceFromCam(GameObject @object){
		return Vector3.Distance(@object.transform.position, Camera.main.transform.position);
	}
}
