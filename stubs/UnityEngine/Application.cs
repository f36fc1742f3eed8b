// Stand-in for the Unity engine: Application, Screen, SystemInfo and their enums (an Android phone, 1080x1920).
using System;
using System.IO;
using StandIn;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }
    public enum UserAuthorization { WebCam }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        public static string deviceModel => "StandIn Android";
    }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string version => "1.0";
        public static string dataPath => AppContext.BaseDirectory;

        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") is { Length: > 0 } p ? p
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameStandIn")).FullName;

        /// <summary>
        /// Only sets Player.QuitRequested; Unity's Quit shuts the player down.
        /// </summary>
        public static void Quit() => Player.QuitRequested = true;

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            Player.OpenedUrls.Add(url);
        }

        /// <summary>
        /// Always true here; Unity reports whether the user has granted the permission.
        /// </summary>
        public static bool HasUserAuthorization(UserAuthorization mode) => true;
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) => new();
        public static void LoadLevel(int index) => SceneManager.LoadScene(index.ToString());
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }
    public struct Scene { }

    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        /// <summary>
        /// sceneLoaded is raised during the call; Unity finishes the load and raises it on a later
        /// frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Debug.Log($"LoadScene {sceneName} ({mode}): the host has only the main scene");
            sceneLoaded?.Invoke(new Scene(), mode);
        }
    }
}
