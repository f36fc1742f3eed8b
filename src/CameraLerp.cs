/*
 * Makes a separate camera object chase this object's position and rotation with frame-rate-scaled
 * smoothing, and after one second reparents the camera under this object's parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraLerp : MonoBehaviour {

    public GameObject camera;

    public float larp = 15;
	// Use this for initialization
	void Start () {
        StartCoroutine(WaitAndPrint(1));
        
    }
    private IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        camera.transform.parent = this.gameObject.transform.parent;
    }

    void Update()
    {
        // At 60 fps with larp 15 the factor is 0.25, so a quarter of the gap closes per frame; at
        // 15 fps or lower it reaches 1 and the camera snaps.
        float calculatedLarp = Time.deltaTime * larp;
        if (calculatedLarp > 1) { calculatedLarp = 1; }
        if (calculatedLarp < 0) { calculatedLarp = 0.01f; }

        camera.transform.position = Vector3.Lerp(camera.transform.position, transform.position, calculatedLarp);
        camera.transform.rotation = Quaternion.Lerp(camera.transform.rotation, transform.rotation, calculatedLarp);
    }
}
