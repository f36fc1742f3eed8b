/*
 * Holds serialized key/path pairs for effects and a static reference to the live instance, set in
 * Start and cleared in OnDestroy. The static sound method forwards the key to SFXManager.PlaySFX
 * and ignores the control value, and setAnim does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class dataVFX
{
	[SerializeField]
	public string Key;
	[SerializeField]
	public string Patch;
}

public class FXManager : MonoBehaviour
{
    public enum DataVFXControls
    {
     start,
     stop,
     update
    }

	[SerializeField]
	public List<dataVFX> dataVFXvalue = new List<dataVFX> ();
	private Dictionary<string,GameObject> dataVFXobjects = new Dictionary<string, GameObject> ();
    /// <summary>
    /// Null before Start runs and after the object is destroyed.
    /// </summary>
    public static FXManager instanse = null;

    public static void setAnim(string key, DataVFXControls controls)
    {
    }

    public static void sound(string key, DataVFXControls controls)
    {
        SFXManager.PlaySFX(key, null);
    }


    void Start ()
    {
        instanse = this;
    }

	void OnDestroy()
	{
		instanse = null;
	}
}
