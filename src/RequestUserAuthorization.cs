/*
 * Holds the app at a permission gate until webcam access is granted. Start disables the Vuforia
 * camera components, and Awake unhooks Vuforia's scene-load attachment. Update polls once a
 * second, showing the popup and requesting authorization while access is missing. Once access
 * exists, found by polling or on pause or focus change, End destroys every other GameObject and
 * loads the "main" scene. OpenSetings opens the Android app-details screen so the user can grant
 * the permission manually.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Reflection;

public class RequestUserAuthorization : MonoBehaviour 
{
    public GameObject		Popup;
 	private IEnumerator		IEWebCam;
	private bool			isWebCamOK;
	private bool			isWebCamCheck;
	private float			time;
	bool					end;

	void Start () 
	{
		// Created once, so every StartCoroutine call below runs this same enumerator instance.
		IEWebCam = WebCam ();
		if (Popup != null)
			Popup.SetActive (false);
		Camera mainCam = Camera.main;
		if (mainCam)
		{
			if (mainCam.GetComponent<Vuforia.VuforiaBehaviour> () != null)
				mainCam.GetComponent<Vuforia.VuforiaBehaviour> ().enabled = false;
			if (mainCam.GetComponent<Vuforia.VideoBackgroundBehaviour> () != null)
				mainCam.GetComponent<Vuforia.VideoBackgroundBehaviour> ().enabled = false;
			if (mainCam.GetComponent<DefaultInitializationErrorHandler> () != null)
				mainCam.GetComponent<DefaultInitializationErrorHandler> ().enabled = false;
		}
		time = Time.time;
	}

	void Awake()
	{
		try
		{
		EventInfo eventInfo = typeof(SceneManager).GetEvent ("sceneLoaded");
		System.Type eventHandlerType = eventInfo.EventHandlerType;
		// Builds a delegate for Vuforia's non-public static AttachVuforiaToMainCamera through
		// reflection, so it can be removed from SceneManager.sceneLoaded. Any failure is only
		// logged as a warning.
		System.Delegate del = System.Delegate.CreateDelegate (eventHandlerType, typeof(Vuforia.VuforiaRuntime).GetMethod ("AttachVuforiaToMainCamera", BindingFlags.NonPublic | BindingFlags.Static));
		SceneManager.sceneLoaded -= del as UnityEngine.Events.UnityAction<Scene, LoadSceneMode>;
		}
		catch (System.Exception exp) 
		{
			Debug.LogWarning("Cant remove the AttachVuforiaToMainCamera action: " + exp);
		}
	}

	void Update () 
	{
		if (end)
			return;
		// Throttles the check to roughly once per second.
		if (time + 1f > Time.time)
			return;
		time = Time.time;
		if (Application.HasUserAuthorization(UserAuthorization.WebCam) || isWebCamOK)
		{
			End ();
		} else 
		{
			// isWebCamCheck is true while a request is pending, which keeps the popup and the
			// request from being started again each second.
			if(!isWebCamCheck)
			{
				if (Popup != null)
					Popup.SetActive (true); 
				StartCoroutine(IEWebCam);
			}
		}
	}

	void End()
	{
		// The end flag makes End run its work at most once, however many of Update, pause and
		// focus call it.
		if (end == false) 
		{
			end = true;
			// Destroys everything except this object before loading "main" in single mode.
			foreach (GameObject obj in GameObject.FindObjectsOfType<GameObject>())
				if (obj != gameObject)
					Destroy (obj);
			SceneManager.LoadScene ("main", LoadSceneMode.Single);
		}
	}

	private IEnumerator WebCam()
	{
		isWebCamCheck = true;
		// Resumes only after the authorization request completes.
		yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);

		if (Application.HasUserAuthorization(UserAuthorization.WebCam))
		{
			isWebCamOK = true;
		}
		isWebCamCheck = false;
	}

	/// <summary>
	/// Returning from the system permission dialog or the settings screen pauses or refocuses the
	/// app, which lets the grant be picked up without waiting for Update.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (Application.HasUserAuthorization(UserAuthorization.WebCam))
		{
			End ();
		}
	}
		 
	public void OnApplicationFocus(bool focus)
	{
		if (Application.HasUserAuthorization(UserAuthorization.WebCam))
		{
			End ();
		}
	}

	public void OpenSetings()
	{
		if (Popup != null)
			Popup.SetActive (false);
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (var act = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					string packageName = act.Call<string>("getPackageName");
					using (var uriClass = new AndroidJavaClass("android.net.Uri"))
					{
						using (var uriObject = uriClass.CallStatic<AndroidJavaObject>("fromParts", "package", packageName, null))
						{
							// Intent for the system app-details settings page of this package,
							// identified by a "package:" URI.
							using (var intentObject = new AndroidJavaObject("android.content.Intent", "android.settings.APPLICATION_DETAILS_SETTINGS", uriObject))
							{
								intentObject.Call<AndroidJavaObject>("addCategory", "android.intent.category.DEFAULT");
								intentObject.Call<AndroidJavaObject>("setFlags", 268435456);
								act.Call("startActivity", intentObject);
							}
						}
					}
				}
			}
		}
		catch (System.Exception exception)
		{
			Debug.LogException(exception);
		}
	}
}
