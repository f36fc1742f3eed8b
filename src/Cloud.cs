/*
 * Scrolls a UI image horizontally between -limitCoord and limitCoord, wrapping to the opposite
 * edge and fading it back in near the middle. A static dictionary keyed by GameObject name stores
 * each cloud's position, so a later instance with the same name resumes where the previous one
 * stopped.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cloud : MonoBehaviour {

    public float limitCoord;
    public float speed;
    private RectTransform rectTransform;
    private UnityEngine.UI.Image img;

    public bool move = true;
    
    /// <summary>
    /// Shared by every Cloud and never cleared; objects with the same name share one entry.
    /// </summary>
    static Dictionary<string,Vector2> positions=new Dictionary<string, Vector2>();

	// Use this for initialization
	void Start () {
        rectTransform=gameObject.GetComponent<RectTransform>();
        if (positions.ContainsKey(gameObject.name))
        {
            rectTransform.localPosition=positions[gameObject.name];
        }
        positions[gameObject.name] = rectTransform.localPosition;
        img = rectTransform.GetComponent<UnityEngine.UI.Image>();
	}
	
	// Update is called once per frame
	void Update () {
        if (move)
        {
            if (rectTransform.localPosition.x > limitCoord)
            {
                // Wrapping places the cloud one unit inside the opposite edge and makes it fully
                // transparent; e.g. with limitCoord 500 it jumps from past 500 to -499.
                rectTransform.localPosition = new Vector2(-limitCoord + 1, rectTransform.localPosition.y);
                img.color = new Color(1, 1, 1, 0);
            }
            if (rectTransform.localPosition.x < -limitCoord)
            {
                rectTransform.localPosition = new Vector2(limitCoord - 1, rectTransform.localPosition.y);
                img.color = new Color(1, 1, 1, 0);
            }
            // Alpha rises by deltaTime/3 per frame only inside the middle half, between
            // -limitCoord/2 and limitCoord/2, so a full fade-in takes about three seconds there.
            if (img.color.a!=1)
            {
                if (rectTransform.localPosition.x>-limitCoord/2)
                {
                    if (rectTransform.localPosition.x<limitCoord/2)
                    {
                        img.color = new Color(1, 1, 1, img.color.a+Time.deltaTime/3);
                    }
                }
            }
            rectTransform.localPosition = new Vector2(rectTransform.localPosition.x + speed * Time.deltaTime, rectTransform.localPosition.y);
            positions[gameObject.name] = rectTransform.localPosition;
        }
        
	}
}
