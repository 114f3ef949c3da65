/*
 * Each frame, scrolls the renderer's main texture offset in the current tilt direction.
 */
using System;
using UnityEngine;
[Serializable]
public class BackgroundEffect : MonoBehaviour
{
	private float SCROLL_SPEED = 0.01f;
	private Vector3 dir;
	public void Update ()
	{
		dir = TiltUtils.tiltDirection();
		// The offset accumulates, so a held tilt keeps the texture scrolling at SCROLL_SPEED per
		// frame.
		renderer.material.mainTextureOffset = renderer.material.mainTextureOffset + new Vector2( dir.x * SCROLL_SPEED, dir.y * SCROLL_SPEED );
	}
}
