/*
 * Shifts each UI layer with the device accelerometer to create a parallax effect. Deeper array
 * entries move more, and each entry is held inside a box around the local position recorded in
 * Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParallaxComponent : MonoBehaviour 
{
	public RectTransform[]	parallaxPictures;
	public float			speed = 1f;
	public float 			boardSize = 4f;
	public float			offset = 0.5f;
    private List<Vector3> startPosition = new List<Vector3>();

	// Use this for initialization
	void Start () 
	{
		for (int i = 0; i < parallaxPictures.Length; i++) {
			startPosition.Add(parallaxPictures[i].localPosition);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		for (int n = 0; n < parallaxPictures.Length; n++)
		{
			// Layer n moves by acceleration times n times offset and is bounded by start ±
			// n·boardSize. Layer 0 never moves. With boardSize 4, layer 2 stays within 8 units of
			// its start on each axis.
			if (parallaxPictures[n].localPosition.x + Input.acceleration.x * n < startPosition[n].x + n * boardSize)
			{
				if (parallaxPictures[n].localPosition.x + Input.acceleration.x * n > startPosition[n].x - n * boardSize)
				{
					parallaxPictures[n].localPosition = new Vector3(parallaxPictures[n].localPosition.x + Input.acceleration.x * n * offset, parallaxPictures[n].localPosition.y, parallaxPictures[n].localPosition.z);
				}
			}

			if (parallaxPictures[n].localPosition.y + Input.acceleration.y * n < startPosition[n].y + n * boardSize) 
			{
				if (parallaxPictures[n].localPosition.y + Input.acceleration.y * n > startPosition[n].y - n * boardSize)
				{
					parallaxPictures[n].localPosition = new Vector3(parallaxPictures[n].localPosition.x, parallaxPictures[n].localPosition.y + Input.acceleration.y * n * offset, parallaxPictures[n].localPosition.z);
				}
			}
		}
	}
}
