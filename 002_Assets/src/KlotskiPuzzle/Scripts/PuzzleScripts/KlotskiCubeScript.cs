/// <summary>
/// Flags any collision on the main script; a set latch lets this cube end the puzzle at the exit.
/// </summary>
[System.Serializable]
public class KlotskiCubeScript : UnityEngine.MonoBehaviour {
	public UnityEngine.Vector3 prevPosition;

	public KlotskiMainScript mainScript;
	
	public bool latch;
	
	public KlotskiCubeScript() {
		this.prevPosition = UnityEngine.Vector3.zero;
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision col) {
		this.mainScript.collided = true;
	}
}
