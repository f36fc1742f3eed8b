// Stand-in for the Unity engine: Time, following StandIn.Player's frames.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime => deltaTime;
        public static float timeScale => 1;
        internal static int frameCount;
    }
}
