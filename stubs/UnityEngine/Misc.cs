// Stand-in for the Unity engine: device-only services (movie player, Java bridge) and namespace placeholders.
using System;

namespace UnityEngine
{
	public enum FullScreenMovieControlMode { Minimal, Hidden }

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Debug.Log("PlayFullScreenMovie " + path + " (not played)");
			return false;
		}
	}

	// There is no Java VM here: creating a Java object throws, which the callers catch.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) => throw new PlatformNotSupportedException("No Java VM for " + className);
		public T Call<T>(string methodName, params object[] args) => default;
		public void Call(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) => default;
		public T GetStatic<T>(string fieldName) => default;
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.Playables
{
	public class PlayableDirector : Behaviour { }
}

namespace UnityEngine.Assertions
{
	public static class Assert { }
}
