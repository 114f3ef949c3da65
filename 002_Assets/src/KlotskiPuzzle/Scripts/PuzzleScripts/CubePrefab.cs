/// <summary>
/// Holds one public child GameObject reference as a serialized component field.
/// </summary>
[System.Serializable]
public class CubePrefab : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject child;
}
