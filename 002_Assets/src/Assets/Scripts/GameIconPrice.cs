/*
 * Shows a price as text with a coin icon to its left, then recenters the whole group horizontally
 * inside its parent.
 */
using System;
using UnityEngine;

[Serializable]
public class GameIconPrice : MonoBehaviour
{
	public TextMesh textMesh;
	public GameObject coinIcon;

	public GameIconPrice()
	{
	}

  public virtual void setPrice( int price )
  {
    this.textMesh.text = price.ToString();
    // Puts the coin's center half its width left of the text's left edge, so the icon's right edge
    // meets the text.
    float xOffset = this.textMesh.gameObject.renderer.bounds.min.x - this.coinIcon.renderer.bounds.extents.x;
    Vector3 tempPos = this.coinIcon.transform.position;
    tempPos.x = xOffset;
    this.coinIcon.transform.position = tempPos;
    Bounds bounds = new Bounds(this.transform.position, Vector3.zero);
    Renderer[] renderers = this.gameObject.GetComponentsInChildren<Renderer>();
    for (int i = 0; i < renderers.Length; i++)
    {
      bounds.Encapsulate(renderers[i].bounds);
    }
    // Bounds start at this object's position and grow to cover each child renderer. Given
    // localPosition.x 2 and a shifted center of 0.5, x becomes 1.5.
    float centerOfBoundingBox = this.transform.parent.InverseTransformPoint(bounds.center).x - 1.9f;
    float offset = this.transform.localPosition.x - centerOfBoundingBox;
    Vector3 localPos = this.transform.localPosition;
    localPos.x = offset;
    this.transform.localPosition = localPos;
  }

  public virtual void enable( bool status )
  {
    this.textMesh.gameObject.renderer.enabled = status;
    this.coinIcon.gameObject.renderer.enabled = status;
  }

}
