// Stand-in for what the AR camera sees (host-facing, not Vuforia API): the host shows it a VuMark, an image marker
// or a floor, and the Vuforia stand-in raises the callbacks the game registered. The camera sees markers only while
// it is started with the object tracker running (VuMarks also need an active data set). It sees one thing at a time:
// showing a VuMark, a marker or the floor takes the others out of view. Returns tell whether the camera saw it.
// Torch tells whether the game turned the flash on.
using System.Collections.Generic;
using System.Linq;

namespace Vuforia
{
    public static class StandInCamera
    {
        internal sealed class State
        {
            public readonly CameraDevice camera = new();
            public readonly VuforiaRenderer renderer = new();
            public readonly DeviceTrackerARController device = new();
            public readonly TrackerManager trackers = new();
            public readonly List<TrackableBehaviour> markers = new();
            public VuMarkTarget vuMark;
            public bool floor;
        }

        static State s;
        internal static State S => s ??= new State();
        static StandInCamera() => StandIn.Player.Resetting += () => s = null;

        public static bool Torch => S.camera.torch;
        static ObjectTracker Objects => S.trackers.GetTracker<ObjectTracker>();
        static VuMarkManager VuMarks => S.trackers.GetStateManager().GetVuMarkManager();
        static bool Sees => S.camera.started && Objects.IsActive;

        public static bool ShowVuMark(int id)
        {
            if (!Sees || !Objects.GetActiveDataSets().Any()) return false;
            if (S.vuMark?.InstanceId.NumericValue == (ulong)id) return true;
            LoseAll();
            S.vuMark = new VuMarkTargetImpl(id);
            VuMarks.detected?.Invoke(S.vuMark);
            return true;
        }

        static void LoseAll()
        {
            LoseVuMark();
            LoseMarker();
            S.floor = false;
        }

        public static void LoseVuMark()
        {
            var t = S.vuMark;
            S.vuMark = null;
            if (t != null) VuMarks.lost?.Invoke(t);
        }

        public static bool ShowMarker(string trackableName)
        {
            if (!Sees) return false;
            var found = UnityEngine.Object.FindObjectsOfType<TrackableBehaviour>().Where(t => t.TrackableName == trackableName).ToArray();
            if (found.Length == 0) return false;
            if (!found.SequenceEqual(S.markers)) { LoseAll(); S.markers.AddRange(found); }
            foreach (var t in found) t.SetStatus(TrackableBehaviour.Status.TRACKED);
            return true;
        }

        public static void LoseMarker()
        {
            var lost = S.markers.ToArray();
            S.markers.Clear();
            foreach (var t in lost)
                if (t != null) t.SetStatus(TrackableBehaviour.Status.NO_POSE);
        }

        // The device pose is tracked, and every PlaneFinderBehaviour reports a hit on the floor each frame.
        public static void ShowFloor()
        {
            LoseAll();
            S.floor = true;
            S.device.poseChanged?.Invoke(TrackableBehaviour.Status.TRACKED);
        }
    }
}
