/*
 * A serializable pairing of a UI Text component with a string key.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LocalizationKeyText{
	public Text text;
    public string key;
}
