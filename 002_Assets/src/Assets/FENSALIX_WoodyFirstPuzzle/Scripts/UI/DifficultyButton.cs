/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class DifficultyButton : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
