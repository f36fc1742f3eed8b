/*
 * Each frame, enables this camera's AudioListener only while the stored music volume exceeds 0.2;
 * with no saved volume, the default of 0.5 keeps it on.
 */
using UnityEngine;

public class CameraView : BaseView
{
	AudioListener audioListener;

	public void LoadView()
	{
		audioListener = gameObject.GetComponent<AudioListener>();

        Log.Write("Init CameraView");
	}

    private void Update()
    {
        float volume = SFXManager.Instance.GetMusicVolume();
        if (audioListener != null)
        {
            audioListener.enabled = (volume > 0.2f);
        }
    }

    public void RemoveView()
	{
		Log.Write("Remove CameraView");
	}
}
