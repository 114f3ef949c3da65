/// <summary>
/// Eases the title in from y = 7 to its placed position over one second.
/// </summary>
[System.Serializable]
public class TitleScript : UnityEngine.MonoBehaviour {
	public virtual void Awake() {
		System.Collections.Hashtable moveArgs = new Boo.Lang.Hash();
		moveArgs.Add("y",7);
		moveArgs.Add("time",1);
		moveArgs.Add("easetype","easeOutQuad");
		iTween.MoveFrom(this.gameObject, moveArgs);
	}
}
