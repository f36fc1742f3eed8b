using UnityEngine;

public class SFXSoundActivator: MonoBehaviour
{
	/// <summary>
	/// Forwards the key to SFXManager.PlaySFX with null as its second argument, so the call can be
	/// wired to UI or animation events.
	/// </summary>
	public void Play(string key)
	{
		SFXManager.PlaySFX (key, null);
	}
}
