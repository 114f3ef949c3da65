/*
 * Stops the screen from sleeping when canSleep is false, and turns off GUILayout for this
 * component.
 */
using UnityEngine;


public class RotationFix : MonoBehaviour {
    
    public bool canSleep = true;

    void Start() {

        if(canSleep == false) {
            Screen.sleepTimeout = -1;
        }
        
        useGUILayout = false;
    }
}
