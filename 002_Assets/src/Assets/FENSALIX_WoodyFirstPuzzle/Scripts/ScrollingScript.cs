using UnityEngine;

/// <summary>
/// Scrolls this object horizontally while the pointer drags, then keeps sliding with decaying
/// inertia after release. Every frame it is clamped so the child renderers' bounds stay within
/// minBound..maxBound.
/// </summary>
[System.Serializable]
public class ScrollingScript : MonoBehaviour
{
	private float SCROLL_SPEED = 0.01f;
    private float INERTIA_DURATION = 2.0f;
    private int MIN_DELTA_POSITION = 5;
    private int MIN_DELTA_POS_AUTOSCROLL = 10;
 
	public float minBound = -10;       				//minimum x value of the GameObject position
	public float maxBound = 10;       				//maximum x value of the GameObject position
	
	private bool moved = false;						//to know if the list was moved or not
	private int scrollVelocity = 0;					//measure of velocity on which the list will slide
 	private float timeTouchPhaseEnded = 0;			//time when drag has ended. used for slidy behaviour
 	
	private Bounds bounds;        					//bounds of the gameObject scrolling list
 
	public void Start()
	{
		// Starts from the object's position with zero size, so the pivot is always inside the
		// bounds even with no child renderers.
		bounds = new Bounds(transform.position, Vector3.zero);
 
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		foreach( Renderer renderer in renderers )
			bounds.Encapsulate(renderer.bounds);           								//get the full bounds of the scrollable area
 
		// The inspector values are margins. minBound becomes the world x of the left screen edge
		// plus that margin, and maxBound the right edge minus its margin.
		minBound = ( Camera.main.ScreenToWorldPoint( new Vector3(0,0,CursorUtils.distanceFromCam(this.gameObject)) ).x + minBound );		//adjust the scrollable area according to the screen
		maxBound = ( Camera.main.ScreenToWorldPoint( new Vector3( Screen.width,0,CursorUtils.distanceFromCam(this.gameObject)) ).x - maxBound );
	}
	
	/// <summary>
	/// Callers use this to tell a drag from a tap. It stays true through the release frame (Up) and
	/// clears only on UpNoChange.
	/// </summary>
	public bool isMoved(){
		return moved;
	}
	
	public void LateUpdate()
	{
		if( CursorUtils.hitState() == HitState.DownNoChange && !PopupManager.isPopupActive() ){
			// Deltas under MIN_DELTA_POSITION pixels are ignored, so a tap with slight jitter
			// neither scrolls nor sets moved.
			if( Mathf.Abs( CursorUtils.deltaPosition().x ) >= this.MIN_DELTA_POSITION ){										//if dragging and there is enough delta position on x, then
				moved = true;			
				transform.position = new Vector3( transform.position.x + CursorUtils.deltaPosition().x * SCROLL_SPEED, transform.position.y , transform.position.z);	//move on x
			}
		}

		if( CursorUtils.hitState() == HitState.Up && !PopupManager.isPopupActive() ){
			
			if( Mathf.Abs( CursorUtils.deltaPosition().x ) >= this.MIN_DELTA_POS_AUTOSCROLL )								//if doesn't have "enough" velocity, then no inertia behaviour
				this.scrollVelocity = (int)( CursorUtils.deltaPosition().x / CursorUtils.deltaTime() );			
			else
				this.scrollVelocity = 0;		
 
			timeTouchPhaseEnded = Time.time; 					//set the time on which drag ended
			
		}
		
		if( CursorUtils.hitState() == HitState.UpNoChange && !PopupManager.isPopupActive() ){
			moved = false;
			//inertia behaviour (like if it were sliding)
			if( this.scrollVelocity != 0 ){
				
				var timeSinceEnded = (Time.time - timeTouchPhaseEnded)/INERTIA_DURATION;
				// Lerp clamps t to 0..1, so fr falls linearly to 0 over INERTIA_DURATION seconds.
				// Example: velocity 400, 1 s after release, fr = 200.
				var fr = Mathf.Lerp(this.scrollVelocity,0,timeSinceEnded);					//interpolating between scrollVelocity and 0 downwards
				transform.position = new Vector3( transform.position.x + fr * Time.deltaTime * SCROLL_SPEED, transform.position.y , transform.position.z);	//start sliding
				
				if( timeSinceEnded >= INERTIA_DURATION )	//if it reaches 0, then
					this.scrollVelocity = 0;					//we tell stop it already!
			}
		}
		//restrictions in extremes when sliding slidy >
		if (transform.TransformPoint(bounds.min).x > minBound){		//scrollable area overflowed on left, so fit it
			var deltaOverflow = transform.TransformPoint(bounds.min).x - minBound;
			transform.position = new Vector3(transform.position.x - deltaOverflow, transform.position.y, transform.position.z);
			this.scrollVelocity = 0;
		}
 	
		if (transform.TransformPoint(bounds.max).x < maxBound){		//scrollable area overflowed on right, so fit it
			var deltaOverflow = maxBound - transform.TransformPoint(bounds.max).x;
			transform.position = new Vector3(transform.position.x + deltaOverflow, transform.position.y, transform.position.z);
			this.scrollVelocity = 0;
		}
	}
}
