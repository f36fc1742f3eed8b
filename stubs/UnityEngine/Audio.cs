// Stand-in for the Unity engine: audio. Nothing is heard; sources keep what is set on them.
namespace UnityEngine
{
	// A blank placeholder clip (Resources gives these): it lasts no time.
	public class AudioClip : Object
	{
		public float length => 0;
	}

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; }
		public void Play() { }
		public void PlayDelayed(float delay) { }
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { }
		public void Pause() { }
		public void UnPause() { }
	}
}
