// Stand-in for the Unity engine: audio. Nothing is heard; sources keep their clip, volume and play state.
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
		bool paused;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; paused = false; }
		public void PlayDelayed(float delay) => Play();
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { isPlaying = false; paused = false; }
		public void Pause() { paused = isPlaying; isPlaying = false; }
		public void UnPause() { if (paused) Play(); }
	}
}
