/*
 * A button that wipes all PlayerPrefs when pressed, but only while running in the editor. It
 * registers for presses in Start and unregisters in OnDestroy.
 */
using UnityEngine;

public class ClearSavedData : MonoBehaviour {

	public virtual void Start () {
		InteractionUtils.addObject(this.gameObject, "onButtonPressed", this.transform.gameObject);
	}
	
	public virtual void onButtonPressed(){
		print("onButtonPressed  :: " + Application.isEditor);
		
		if(Application.isEditor){
			PlayerPrefs.DeleteAll();
			print("ALL SAVED DATA CLEARED");
		}	
	}

	public virtual void OnDestroy () {
		InteractionUtils.removeObject(this.gameObject);
	}
	
}
