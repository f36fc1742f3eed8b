/*
 * Scales the object uniformly along a cosine wave with a period of duration seconds.
 */
using UnityEngine;

public class Pulsation : MonoBehaviour 
{
	public float duration;
	public float am;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		float val = Time.time / duration * 2f * Mathf.PI;
		// Scale runs between 1 and 1+2·am; with am 0.1 it swings from 1.0 to 1.2.
		float scale = Mathf.Cos (val) * am + am + 1f;
		transform.localScale = new Vector3(scale, scale, scale);
	}
}
