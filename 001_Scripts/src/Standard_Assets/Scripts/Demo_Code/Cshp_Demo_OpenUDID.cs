/*
 * Shows the device's OpenUDID in a GUIText added on Start; two buttons turn opt-out on or off,
 * then rewrite that text with OpenUDID.value().
 */
using UnityEngine;

public class Cshp_Demo_OpenUDID : MonoBehaviour
{
    /// <summary>
    /// Screen.width is read once, when the component is constructed, so the button area keeps that
    /// width.
    /// </summary>
    private Rect area = new Rect(10, 30, Screen.width, 50);
    void Start()
    {
		gameObject.AddComponent("GUIText");
		guiText.text = "My iOS Device's Open UDID:   " + OpenUDID.GetUDID();
    }

    void OnGUI()
    {
        GUILayout.BeginArea(area);

        if ( GUILayout.Button ( "Set Opt Out, then Get Value") )
		{
			OpenUDID.setOptOut(true);
			gameObject.guiText.text = "My iOS Device's Open UDID after opting out:   " + OpenUDID.value();
		}

        if ( GUILayout.Button ( "Set Dont Opt Out, then Get Value") )
		{
			OpenUDID.setOptOut(false);
			gameObject.guiText.text = "My iOS Device's Open UDID after opting in:   " + OpenUDID.value();
		}
		
        GUILayout.EndArea();
    }
}
