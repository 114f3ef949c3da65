/*
 * Each frame while enabled, maps the tilt direction to a camera target inside a min/max range
 * around initialPos, eases the camera toward it, then aims it at initialLook.
 * TiltUtils.cameraLook() picks the plane, XZ or XY, and the off-plane axis keeps the camera's
 * current value.
 */
using System;
using UnityEngine;
[Serializable]
public class CameraTilt : MonoBehaviour
{
	public Vector3 initialPos = new Vector3(0,0,-10);
	public Vector3 initialLook = new Vector3(0,0,0);
	public Vector2 min = new Vector2(-1,-1);
	public Vector2 max = new Vector2(1,1);
	public bool enable = true;
	private Vector3 dir;
	public void Update ()
	{
		if(enable)
		{
			dir = TiltUtils.tiltDirection();
			if(TiltUtils.cameraLook() == CameraLook.XZ)
			{
				// Positive tilt scales by max and negative by min; with max.x 2, dir.x 0.5 becomes
				// 1 before initialPos.x is added.
				if(dir.x >= 0) dir.x = dir.x * max.x;
				else dir.x = dir.x * min.x;
				if(dir.z >= 0) dir.z = dir.z * max.y;
				else dir.z = dir.z * min.y;
				dir.x = dir.x + initialPos.x;
				dir.y = transform.position.y;
				dir.z = dir.z + initialPos.z;
			}
			else if(TiltUtils.cameraLook() == CameraLook.XY)
			{
				if(dir.x >= 0) dir.x = dir.x * max.x;
				else dir.x = dir.x * min.x;
				if(dir.y >= 0) dir.y = dir.y * max.y;
				else dir.y = dir.y * min.y;
				dir.x = dir.x + initialPos.x;
				dir.y = dir.y + initialPos.y;
				dir.z = transform.position.z;
			}
			
			// Covers 10% of the remaining gap per frame, so motion eases out and depends on frame
			// rate.
			transform.position = Vector3.Lerp(transform.position, dir, 0.1f);
			// In the XZ view the camera looks along y, so Vector3.forward serves as its up vector.
			if(TiltUtils.cameraLook() == CameraLook.XZ)transform.LookAt(initialLook,Vector3.forward);
			else if(TiltUtils.cameraLook() == CameraLook.XY)transform.LookAt(initialLook,Vector3.up);
		}
	}
}
