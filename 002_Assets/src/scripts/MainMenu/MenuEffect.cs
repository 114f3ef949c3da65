/// <summary>
/// Pulses the object in a loop. After delay seconds it widens by 0.1 in x and z over 0.2 s, then
/// shrinks back over 0.2 s. It waits maxDelay - delay seconds and starts again.
/// </summary>
[System.Serializable]
public class MenuEffect : UnityEngine.MonoBehaviour {
	
	public float delay;
	
	public float maxDelay;
	
	private UnityEngine.Vector3 initialScale;
	
	public MenuEffect() {
		// With these defaults the first pulse starts at 10 s, and each later cycle takes 0.7 + 10
		// + 0.2 + 0.2 = 11.1 s.
		this.delay = 10;
		this.maxDelay = 10.7f;
	}
	
	public virtual void Awake() {
		// Captured once so every pulse returns to the original size; for example, (1, 1, 1) grows
		// to (1.1, 1, 1.1) and back.
		this.initialScale = this.transform.localScale;
		this.scaleUp();
	}
	
	private void scaleUp() {
		System.Collections.Hashtable scaleArgs = new Boo.Lang.Hash();
		scaleArgs.Add("scale",new UnityEngine.Vector3(this.initialScale.x + 0.1f, this.initialScale.y, this.initialScale.z + 0.1f));
		scaleArgs.Add("time",0.2f);
		scaleArgs.Add("delay",this.delay);
		scaleArgs.Add("easetype","easeOutQuad");
		scaleArgs.Add("onComplete","scaleDown");
		scaleArgs.Add("onCompleteTarget",this.gameObject);
		iTween.ScaleTo(this.gameObject, scaleArgs);
	}
	
	private void scaleDown() {
		System.Collections.Hashtable scaleArgs = new Boo.Lang.Hash();
		scaleArgs.Add("scale",this.initialScale);
		scaleArgs.Add("time",0.2f);
		scaleArgs.Add("delay",0);
		scaleArgs.Add("easetype","easeOutQuad");
		scaleArgs.Add("onComplete","onScaledDown");
		scaleArgs.Add("onCompleteTarget",this.gameObject);
		iTween.ScaleTo(this.gameObject, scaleArgs);
	}
	
	private System.Collections.IEnumerator onScaledDown() {
		yield return new UnityEngine.WaitForSeconds(this.maxDelay - this.delay);
		this.scaleUp();
	}
}
