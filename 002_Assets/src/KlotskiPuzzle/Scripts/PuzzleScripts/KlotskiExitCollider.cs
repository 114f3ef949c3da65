/// <summary>
/// Runs the main script's onEndPuzzle coroutine, hosted on this component, when a cube with latch
/// set enters this trigger.
/// </summary>
[System.Serializable]
public class KlotskiExitCollider : UnityEngine.MonoBehaviour {

	public KlotskiMainScript mainScript;
	
	public virtual void OnTriggerEnter(UnityEngine.Collider other) {
		KlotskiCubeScript cubeScript = (KlotskiCubeScript)other.GetComponent(typeof(KlotskiCubeScript));
		if (cubeScript.latch) {
			StartCoroutine(this.mainScript.onEndPuzzle());
		}
	}
}
