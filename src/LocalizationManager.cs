using SimpleJSON;
using UnityEngine;

/// <summary>
/// Texts by key from Resources/localization (one JSON object, key to text).
/// </summary>
public class LocalizationManager : ILocalization
{
	private static JSONNode texts;

	/// <summary>
	/// Returns the key itself when it has no text.
	/// </summary>
	public static string GetText(string key)
	{
		if ((object)texts == null)
		{
			texts = JSONNode.Parse(Resources.Load<TextAsset>("localization").text);
		}
		JSONNode text = key == null ? null : texts[key];
		return text == null ? key : text.Value;
	}
}
