/*
 * Plays sound effects and background music whose clip names come from a JSON table keyed by sound
 * id, loaded once from the "sounds" resource when the single shared instance is created. PlaySFX
 * and PlayBGM look up a key, skip the value "nosound", and pass the clip name to PlaySFXFile or
 * PlayBGMFile. Each effect gets a temporary GameObject with an AudioSource under a target
 * transform or the listener camera, capped at five live copies per clip through a list of end
 * times. Music uses an AudioSource on the camera that getCamera returns, and both volumes are kept
 * in PlayerPrefs.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class SFXManager
{ //singleton
	public const string POPUP_APEAR = "popup_apear";
	public const string EXIT_BUTTON = "exit_button";
	public const string BUTTON_SOUND = "button_sound";
	public const string SOUND_ON = "sound_on";

	/// <summary>
	/// Key-to-clip-name table; it starts empty and stays empty when the resource is missing.
	/// </summary>
	private SimpleJSON.JSONClass jClass;

	protected SFXManager()
	{
        var newTextAsset = Resources.Load<TextAsset>("sounds");
        jClass = new SimpleJSON.JSONClass();
        if (newTextAsset != null)
        {
            var N = SimpleJSON.JSONNode.Parse(newTextAsset.text);
            if (N != null)
            {
                jClass = N.AsObject;
            }
        }
    }
	/// <summary>
	/// Returns the one instance held by the nested creator class; the protected constructor keeps
	/// code outside the class hierarchy from making more.
	/// </summary>
	public static SFXManager Instance {
		get { return SFXManagerCreator.Instance; }
	}
	public void SaveToFile()
	{

        var fileName = "sounds";

        // Writes only when the JSON file already exists at that relative path, truncating it and
        // writing the whole table's text; a write error is logged with its stack trace.
        if (File.Exists("Assets\\Resources\\" + fileName + ".json"))
        {
            var wr = File.Open("Assets\\Resources\\" + fileName + ".json", FileMode.Truncate);
            try
            {
                var sw = new StreamWriter(wr);
                sw.WriteLine(jClass.ToString());
                sw.Flush();
                wr.Close();
            }
            catch (Exception ex)
            {
                wr.Close();
                Log.Error(ex.StackTrace);
            }
        }
    }

    public string GetValue(string key)
    {
        // A missing key is first stored as "nosound", so an unknown id plays nothing and later
        // lookups find it.
        if (jClass[key] == null) SetValue(key, "nosound");
        var s = (string)jClass[key];
        return s;
    }

	public void SetValue(string key, string value)
	{
		// New keys go through Add with a logged warning; existing keys are overwritten through the
		// indexer.
		if (jClass[key] == null) {
			Log.Warning("No such key, creating new one: " + key);
			SimpleJSON.JSONData data = new SimpleJSON.JSONData(value);
			jClass.Add(key, data);
			return;
		}

		jClass[key] = value;
	}

	public static void PlaySFX(string KeyName, Transform position = null)
	{
		var sfx = Instance.GetValue(KeyName);
		// Null, empty and "nosound" values are skipped, so unassigned ids stay silent.
		if (sfx != null && sfx.Length > 0 && sfx != "nosound")
		{
			Instance.PlaySFXFile(sfx, position);
		}
	}

	public static void PlayBGM(string KeyName)
	{
		var sfx = Instance.GetValue(KeyName);
		if (sfx != null && sfx.Length > 0 && sfx != "nosound")
		{
			Instance.PlayBGMFile(sfx);
		}
	}
	private bool isEffectPlaying(string name, int maxCounterEffect)
	{
        // Each isEffectPlaying() call removes at most one expired entry, so looping until it
        // returns false purges every expired entry before counting.
        while(isEffectPlaying()) { }

		//считаем сколько осталось звуков с таким же именем.
		var counter = 0;
		foreach (sfxEfectdata effect in sfxEfectstarted)
		{
			if(name == effect.name) counter++;
		}
		// Example: with the cap of 5 that PlaySFXFile passes, a sixth overlapping start of the
		// same clip is refused.
		if (counter >= maxCounterEffect)
		{
			return true;
		}

		return false; 
	}
	private void SetEffectPlaying(string name, float EffectTime)
	{
		var timeStart = Time.unscaledTime;
		// The stored value is the absolute unscaled time at which the clip ends, not its length.
		sfxEfectstarted.Add(new sfxEfectdata(name, timeStart + EffectTime));

        while(isEffectPlaying()) { }
	}
	private struct sfxEfectdata
	{
		public string name;
		public float EffectTime;

		public sfxEfectdata(string _name, float _EffectTime)
		{
			name = _name;
			EffectTime = _EffectTime;
		}
	}

	private List<sfxEfectdata> sfxEfectstarted = new List<sfxEfectdata>();

	/// <summary>
	/// Returns true after removing the first expired entry; returning right after Remove keeps the
	/// foreach from continuing over the changed list.
	/// </summary>
	private bool isEffectPlaying()
	{
		foreach (sfxEfectdata effect in sfxEfectstarted)
		{
			var currentTime = Time.unscaledTime;
			if (currentTime > effect.EffectTime)
			{
				sfxEfectstarted.Remove(effect);
				return true;
			}
		}
		return false;
	}

	public float GetMusicVolume()
	{
		if (PlayerPrefs.HasKey("SFXMusicVolume"))
		{
			var volume = PlayerPrefs.GetFloat("SFXMusicVolume");
			return volume;
		}
		else
		{
			// Default when nothing is saved; CameraView compares this value against 0.2.
			return 0.5f;
		}
	}


	public float GetVolume()
	{
		if (PlayerPrefs.HasKey("SFXVolume"))
		{
			var volume = PlayerPrefs.GetFloat("SFXVolume");
			return volume;
		}
		else
		{
			return 1.0f;
		}
	}

	public void SetMusicVolume(float volume)
	{
		PlayerPrefs.SetFloat("SFXMusicVolume", volume);

		// Saves the value and applies it at once to the AudioSource on every camera.
		SetBGMvolume(volume);
	}

	public void SetVolume(float volume)
	{
		PlayerPrefs.SetFloat("SFXVolume", volume);
	}

	public void PlaySFXFile(string SFXname, Transform position = null)
	{
		var volume = GetVolume();
		// Loaded from Resources on each play; a missing clip is logged and nothing plays.
		var SFXfile = (AudioClip)Resources.Load(SFXname, typeof(AudioClip));

		if (SFXfile == null)
		{
			Log.Error("Sound file:" + SFXname + "Not found");
		}

		var efectMaxCounter = 5;

		if (SFXfile != null && !isEffectPlaying(SFXname, efectMaxCounter))
		{
			GameObject obj = new GameObject();
			obj.name = "PlaySFX: " + SFXfile.name;

			GameObject cameraObject = getCamera();
			// A given transform becomes the parent so the sound follows it; otherwise the listener
			// camera is used.
			if (position != null)
			{
				obj.transform.position = position.position;
				obj.transform.parent = position;
			}

			if (cameraObject != null && position == null)
			{
				obj.transform.position = cameraObject.transform.position;
				obj.transform.parent = cameraObject.transform;
			}
			else if (cameraObject == null)
			{
				// Without a listener camera, the temporary object is destroyed and nothing plays,
				// even when a position was given.
				Log.Error("SFXManager CameraObject = null");
				UnityEngine.Object.Destroy(obj);
				return;
			}

			obj.AddComponent<AudioSource>();
			AudioSource aSource = obj.GetComponent<AudioSource>();

			aSource.volume = volume;
			aSource.clip = SFXfile;
			aSource.Play();

			// Registers the end time after Play, so the per-name count includes this copy.
			this.SetEffectPlaying(SFXname, SFXfile.length);

			// Unity destroys the temporary object once the clip length in seconds has passed.
			UnityEngine.Object.Destroy(obj, SFXfile.length);
		}
	}

	/// <summary>
	/// Name of the last requested music; PlayBGMFile compares against it and StopBGM clears it.
	/// </summary>
	private string lastMusic = string.Empty;

	public void PlayBGMFile(string musicName)
	{
		// The same name as the last call returns at once while the camera keeps its music source,
		// so repeated requests do not restart the track.
		if (lastMusic == musicName && getCamera() != null && getCamera().GetComponent<AudioSource>() != null) return;

		// Set before the clip is loaded, so a name whose clip is missing is still remembered.
		lastMusic = musicName;

		AudioClip BGMclip = (AudioClip)Resources.Load(musicName, typeof(AudioClip));
		if (BGMclip != null)
		{
			var cameraObject = getCamera();

			if (cameraObject != null)
			{
				if (cameraObject.GetComponent<AudioSource>() == null)
				{
					cameraObject.AddComponent<AudioSource>();
				}

				var aSource = cameraObject.GetComponent<AudioSource>();
				var volume = GetMusicVolume();
				aSource.volume = volume;
				// A clip that is already playing keeps running; only its volume is refreshed.
				if (aSource.clip != BGMclip)
				{
					aSource.Stop();
					aSource.clip = BGMclip;
					aSource.loop = true;
					aSource.Play();
				}
			}
			else
			{
				// With no listener camera, music is stopped on all cameras and lastMusic is
				// cleared.
				StopBGM();


				Log.Error("SFXManager CameraObject = null");

			}
		}
		else
		{

			Log.Error("AudioClip " + musicName + " Not Found");
		}
	}

	public void StopBGM()
	{
		// Covers every Camera in the scene, not only the one getCamera picks, and clears each
		// clip.
		var cameraObjects = UnityEngine.Object.FindObjectsOfType(typeof(Camera)) as Camera[];

		for (var i = 0; i < cameraObjects.Length; i++)
		{
			if (cameraObjects[i].gameObject != null && cameraObjects[i].gameObject.GetComponent<AudioSource>() != null)
			{
				cameraObjects[i].gameObject.GetComponent<AudioSource>().Stop();
				cameraObjects[i].gameObject.GetComponent<AudioSource>().clip = null;
			}
		}
		// Clearing lastMusic lets the next PlayBGMFile with the same name start again.
		lastMusic = String.Empty;
	}

	public void SetBGMvolume(float volume)
	{
		var cameraObjects = UnityEngine.Object.FindObjectsOfType(typeof(Camera)) as Camera[];

		for (var i = 0; i < cameraObjects.Length; i++)
		{
			if (cameraObjects[i].gameObject != null && cameraObjects[i].gameObject.GetComponent<AudioSource>() != null)
			{
				cameraObjects[i].gameObject.GetComponent<AudioSource>().volume = volume;

			}
		}
	}

	/// <summary>
	/// Prefers the main camera when it carries an AudioListener, otherwise the first camera found
	/// with one; returns null and logs an error when none has one.
	/// </summary>
	public GameObject getCamera()
	{
		GameObject obj = null;

		if ((Camera.main != null) && ((Camera.main.gameObject) != null))
		{
			obj = Camera.main.gameObject;

			if (obj.GetComponent<AudioListener>() == null)
			{
				obj = null;
			}
		}

		if (obj == null)
		{
			var cameraObjects = UnityEngine.Object.FindObjectsOfType(typeof(Camera)) as Camera[];

			for (var i = 0; i < cameraObjects.Length; i++)
			{
				var camera = cameraObjects[i];

				if ((camera != null) && (camera.gameObject != null) && camera.gameObject.GetComponent<AudioListener>() != null)
				{
					obj = camera.gameObject;
					break;
				}
			}
		}

		if ((obj == null))
		{
			Log.Error("CameraObject = null");
		}
		return obj;
	}

    sealed class SFXManagerCreator
    {
        public SFXManagerCreator()
        {
        }

        /// <summary>
        /// The static initialiser runs once, creating the shared instance no later than the first
        /// read of Instance.
        /// </summary>
        static readonly SFXManager instance = new SFXManager();
        public static SFXManager Instance
		{
			get 
			{
				return instance;
			}
		}
    }
}
