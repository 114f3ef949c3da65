/*
 * Runs once, in Awake. It moves the object so its x and y sit at an edge or the middle of the HUD
 * camera's view, measured at the object's own distance from that camera and offset by baseX and
 * baseY. The z value is left as it is.
 */
using UnityEngine;

public class HUDAlign : MonoBehaviour {

	public Camera hudCam;
	
	public HAlign hAlign;
	public VAlign vAlign;
	
	public float baseX;
	public float baseY;
	
	public virtual void Awake () {
		if(this.hudCam == null){
			this.hudCam = Utils.getCamera("HudCam");
		}
		
		// baseX works as an inset toward the screen: it is added at the left edge and subtracted
		// at the right. For example, with edges at world x -5 and 5 and baseX 1, the object lands
		// at -4 or 4. For Center it is added, which shifts the object right.
		switch(hAlign){
			case HAlign.Left:
				float left_posX = this.hudCam.ScreenToWorldPoint(new Vector3(0, 0, CursorUtils.distanceFromCam(this.gameObject, this.hudCam))).x + this.baseX;
				
				Vector3 pos = this.transform.position;
				pos.x = left_posX;
				this.transform.position = pos;
				break;
			case HAlign.Right:
				Vector3 rightPos = this.hudCam.ScreenToWorldPoint(new Vector3(Screen.width, 0, CursorUtils.distanceFromCam(this.gameObject, this.hudCam)));
				
				float right_posX = rightPos.x - this.baseX;
				
				Vector3 rightPos2 = this.transform.position;
				rightPos2.x = right_posX;
				this.transform.position = rightPos2;
				break;
			case HAlign.Center:
				Vector3 pos2 = this.hudCam.ScreenToWorldPoint(new Vector3(Screen.width / 2, 0, CursorUtils.distanceFromCam(this.gameObject, this.hudCam)));
				
				float center_posX = pos2.x + this.baseX;
				
				Vector3 centerPos2 = this.transform.position;
				centerPos2.x = center_posX;
				this.transform.position = centerPos2;
				break;
		}
		
		// The same rule applies vertically: baseY is subtracted from the top edge and added at the
		// bottom edge or centre. An alignment value with no case here leaves that axis untouched.
		switch(vAlign){
			case VAlign.Top:
				Vector3 highPos = this.hudCam.ScreenToWorldPoint(new Vector3(0, Screen.height, CursorUtils.distanceFromCam(this.gameObject, this.hudCam)));
				
				float high_posY = highPos.y - this.baseY;
				
				Vector3 highPos2 = this.transform.position;
				highPos2.y = high_posY;
				this.transform.position = highPos2;
				break;
			case VAlign.Bottom:
				Vector3 lowPos = this.hudCam.ScreenToWorldPoint(new Vector3(0, 0, CursorUtils.distanceFromCam(this.gameObject, this.hudCam)));
				
				float low_posY = lowPos.y + this.baseY;
				
				Vector3 lowPos2 = this.transform.position;
				lowPos2.y = low_posY;
				this.transform.position = lowPos2;
				break;
			case VAlign.Center:
				Vector3 pos2 = this.hudCam.ScreenToWorldPoint(new Vector3(0, Screen.height / 2, CursorUtils.distanceFromCam(this.gameObject, this.hudCam)));
				
				float center_posY = pos2.y + this.baseY;
				
				Vector3 centerPos2 = this.transform.position;
				centerPos2.y = center_posY;
				this.transform.position = centerPos2;
				break;
		}
	}
}
