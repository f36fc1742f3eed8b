/*
 * Every frame, offsets the "_TexB" texture of BGmaterial by the accelerometer reading scaled by
 * offsetSize, for a tilt-driven background shift.
 */
using UnityEngine;

public class ParallaxMaterial : MonoBehaviour 
{
	public Material BGmaterial;
	public float offsetSize = 0.2f;

	void Update () 
	{
		if (BGmaterial != null)
			BGmaterial.SetTextureOffset("_TexB", new Vector2(Input.acceleration.x * offsetSize, Input.acceleration.y * offsetSize));
	}
}
