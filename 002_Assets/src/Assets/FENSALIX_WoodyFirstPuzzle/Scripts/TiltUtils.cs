using UnityEngine;

[System.Serializable]
public class TiltUtils : MonoBehaviour {
	
	static public TiltUtils instance;
	
	public CameraLook camLook = CameraLook.XZ;
	public float sensitivity = 0.1f;
	
	private Vector3 lowPassValue = Vector3.zero;
	private Vector3 dir;
	
	public void Awake(){
		if(instance){
			print("Only one instance of the TiltUtils script in a scene is allowed");	
			return;
		}else
			instance = this;
	}
	
	public void Start(){
		lowPassValue = Input.acceleration;
	}
	
	public void FixedUpdate () {	
		dir = Vector3.zero;
#if UNITY_EDITOR || UNITY_WEBPLAYER
		if(camLook == CameraLook.XZ){
			dir.x = Input.GetAxis("Horizontal");
			dir.z = Input.GetAxis("Vertical");
		}else if(camLook == CameraLook.XY){
			dir.x = Input.GetAxis("Horizontal");
			dir.y = Input.GetAxis("Vertical");
		}
#else	
		Vector3 lowPass = LowPassFilterAccelerometer();
		if(camLook == CameraLook.XZ){
			dir.x = -lowPass.y;
			dir.z = lowPass.x;
		}else if(camLook == CameraLook.XY){
			dir.x = -lowPass.y;
			dir.y = lowPass.x;
		}
	#endif
	}
	
	
	static public CameraLook cameraLook(){
		return TiltUtils.instance.camLook;
	}
	
	static public Vector3 tiltDirection(){
		return tiltDirection(true);
	}
	
	static public Vector3 tiltDirection(bool normalized){
		if(normalized && instance.dir.sqrMagnitude > 1)
			return instance.dir.normalized;
		else
			return instance.dir;
	}
	
	private Vector3 LowPassFilterAccelerometer ()
	{
		lowPassValue = Vector3.Lerp (lowPassValue, Input.acceleration, sensitivity);
		return lowPassValue;
	}
}
