/*
 * Decides at startup whether to play the intro movie and then loads scene 1. A PlayerPrefs flag
 * records that the movie was seen so later launches skip it, unless the static isGame flag, set by
 * LoadIntro before reloading scene 0, forces a replay with minimal controls.
 */
using System.Collections;
using UnityEngine;

public class intro : MonoBehaviour {

	public enum runIntro {AlwaysSkipIntro, ReleaseVersionIntro, StartWithScreenMovieControl}
	public  runIntro IntroFlags = runIntro.StartWithScreenMovieControl;

	/// <summary>
	/// Static, so it survives scene loads and stays true once set.
	/// </summary>
	private static bool isGame = false;

    // Use this for initialization
    void Start () {
		if (IntroFlags == runIntro.AlwaysSkipIntro) 
		{
			LoadNext (true);
		} 
		else {
			// The movie plays when LoadIntro asked for it or the IntroMovie flag is still 0, its
			// default when never saved.
			if (isGame || PlayerPrefs.GetInt ("IntroMovie", 0) == 0 ) {

				Log.Write ("Video Start----------------------------------------------------------");
				StartCoroutine (PlayVideoCoroutine ());
			} else {
				Log.Write ("Video showed---------------------------------------------------------");
				Log.Write ("Video Load Next Level");
				LoadLevel (1);
			}
		}
	}
	System.Collections.IEnumerator PlayVideoCoroutine () {
		Log.Write ("Video play");
		FullScreenMovieControlMode controlMode = FullScreenMovieControlMode.Hidden;
		if ( (IntroFlags == runIntro.StartWithScreenMovieControl) || isGame) {
			controlMode = FullScreenMovieControlMode.Minimal;
		}
		Handheld.PlayFullScreenMovie ("intro.mp4", Color.black, controlMode );
		yield return new WaitForEndOfFrame ();
		LoadNext( false );
	}

	public void LoadNext( bool SkipSaveMovieStatus)
	{
		Log.Write ("Video end");
		// AlwaysSkipIntro passes true, so skipping never marks the movie as seen.
		if (!SkipSaveMovieStatus) {
			PlayerPrefs.SetInt ("IntroMovie", 1);
			PlayerPrefs.Save ();
		}
		Log.Write ("Video Load Next Level");
		LoadLevel (1);
	}

	public static void LoadIntro()
	{
		isGame = true;
		RestartGame ();
	}

	public static void RestartGame()
	{
		LoadLevel (0);
	}

	private static void LoadLevel(int level)
	{
		Application.LoadLevel (level);	
	}
}
