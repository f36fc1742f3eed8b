/*
 * Applies its ambient light color and intensity to the scene's render settings whenever enabled.
 */
using UnityEngine;

public class EffectSettings : MonoBehaviour {

	public Color AmbientColor;
	public float AmbientIntensity;

	void OnEnable ()
	{
		RenderSettings.ambientLight = AmbientColor;
		RenderSettings.ambientIntensity = AmbientIntensity;
	}
}
