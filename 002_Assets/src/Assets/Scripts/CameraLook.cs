/*
 * Names the two camera view planes, XZ and XY, as ints.
 */
using System;

[Serializable]
public enum CameraLook : int
{
	XZ = 0,
	XY = 1
}
