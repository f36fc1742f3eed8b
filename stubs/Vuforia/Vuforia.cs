// Stand-in for the Vuforia AR camera SDK: inert singletons (camera, renderer, AR controllers, trackers, data sets)
// that keep what they are told, the behaviours as plain MonoBehaviours, and the callbacks the game registers,
// raised by StandInCamera. State is created afresh after StandIn.Player.Reset().
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
    public class CameraDevice
    {
        public enum CameraDirection { CAMERA_DEFAULT, CAMERA_BACK, CAMERA_FRONT }
        public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_TRIGGERAUTO, FOCUS_MODE_CONTINUOUSAUTO, FOCUS_MODE_INFINITY, FOCUS_MODE_MACRO }
        public struct VideoModeData { public int width, height; public float frameRate; }
        public struct CameraField { public string Type, Key; }

        public static CameraDevice Instance => StandInCamera.S.camera;
        internal bool started = true;
        CameraDirection direction;
        public bool Init(CameraDirection d) { direction = d; return true; }
        public bool Deinit() => true;
        public bool Start() => started = true;
        public bool Stop() { started = false; return true; }
        public CameraDirection GetCameraDirection() => direction;
        public bool SetFocusMode(FocusMode mode) => true;
        internal bool torch;
        public bool SetFlashTorchMode(bool on) { torch = on; return true; }
        /// <summary>
        /// A fixed 1280 by 720 at 30 frames is reported here, whereas Vuforia reports the device
        /// camera's actual mode.
        /// </summary>
        public VideoModeData GetVideoMode() => new() { width = 1280, height = 720, frameRate = 30 };
        public IEnumerable<CameraField> GetCameraFields() => new CameraField[0];
    }

    public class VuforiaRenderer
    {
        public enum VideoBackgroundReflection { ON, OFF }
        public struct VideoBGCfgData { public Vector2 position, size; public VideoBackgroundReflection reflection; }

        public static VuforiaRenderer Instance => StandInCamera.S.renderer;
        VideoBGCfgData config = new() { size = new Vector2(1280, 720) };
        public VideoBGCfgData GetVideoBackgroundConfig() => config;
        public void SetVideoBackgroundConfig(VideoBGCfgData c) => config = c;
    }

    public class VuforiaARController
    {
        public enum WorldCenterMode { FIRST_TARGET, DEVICE }
        /// <summary>
        /// Each read gives a new controller and SetWorldCenterMode is ignored, whereas Vuforia
        /// keeps one instance that applies the mode.
        /// </summary>
        public static VuforiaARController Instance => new();
        public void SetWorldCenterMode(WorldCenterMode m) { }
    }

    public class DeviceTrackerARController
    {
        public static DeviceTrackerARController Instance => StandInCamera.S.device;
        internal Action trackerStarted;
        internal Action<TrackableBehaviour.Status> poseChanged;

        // A tracker already started calls back at once.
        public void RegisterTrackerStartedCallback(Action a)
        {
            trackerStarted += a;
            if (TrackerManager.Instance.GetTracker<PositionalDeviceTracker>().IsActive) a();
        }
        public void UnregisterTrackerStartedCallback(Action a) => trackerStarted -= a;
        public void RegisterDevicePoseStatusChangedCallback(Action<TrackableBehaviour.Status> a) => poseChanged += a;
        public void UnregisterDevicePoseStatusChangedCallback(Action<TrackableBehaviour.Status> a) => poseChanged -= a;
    }

    public class TrackerManager
    {
        public static TrackerManager Instance => StandInCamera.S.trackers;
        readonly Tracker[] trackers = { new ObjectTracker(), new SmartTerrain(), new PositionalDeviceTracker() };
        readonly StateManager state = new();
        public T GetTracker<T>() where T : Tracker => trackers.OfType<T>().First();
        public StateManager GetStateManager() => state;
    }

    public abstract class Tracker
    {
        public bool IsActive { get; private set; } = true;
        public virtual bool Start() => IsActive = true;
        public void Stop() => IsActive = false;
    }

    public class ObjectTracker : Tracker
    {
        readonly DataSet[] dataSets = { new() };
        public IEnumerable<DataSet> GetDataSets() => dataSets;
        public IEnumerable<DataSet> GetActiveDataSets() => dataSets.Where(d => d.active).ToArray();
        public bool ActivateDataSet(DataSet d) => d.active = true;
        public bool DeactivateDataSet(DataSet d) { d.active = false; return true; }
    }

    public class SmartTerrain : Tracker { }

    public class PositionalDeviceTracker : Tracker
    {
        public override bool Start()
        {
            base.Start();
            DeviceTrackerARController.Instance.trackerStarted?.Invoke();
            return true;
        }
    }

    public interface Trackable { }
    sealed class VuMarkTemplate : Trackable { }

    // The VuMark data set of the app's database.
    public class DataSet
    {
        internal bool active = true;
        public IEnumerable<Trackable> GetTrackables() => new Trackable[] { new VuMarkTemplate() };
    }

    public class StateManager
    {
        readonly VuMarkManager vuMarks = new();
        public VuMarkManager GetVuMarkManager() => vuMarks;
    }

    public class VuMarkManager
    {
        internal Action<VuMarkTarget> detected, lost;
        public void RegisterVuMarkDetectedCallback(Action<VuMarkTarget> a) => detected += a;
        public void UnregisterVuMarkDetectedCallback(Action<VuMarkTarget> a) => detected -= a;
        public void RegisterVuMarkLostCallback(Action<VuMarkTarget> a) => lost += a;
        public void UnregisterVuMarkLostCallback(Action<VuMarkTarget> a) => lost -= a;
    }

    public class InstanceId
    {
        public ulong NumericValue { get; }
        internal InstanceId(ulong v) => NumericValue = v;
        public override string ToString() => NumericValue.ToString();
    }

    public interface VuMarkTarget : Trackable { InstanceId InstanceId { get; } }
    sealed class VuMarkTargetImpl(int id) : VuMarkTarget { public InstanceId InstanceId { get; } = new((ulong)id); }

    public interface HitTestResult { Vector3 Position { get; } }
    sealed class HitTest(Vector3 p) : HitTestResult { public Vector3 Position => p; }

    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { NO_POSE, DETECTED, TRACKED, EXTENDED_TRACKED }
        [field: UnityEngine.SerializeField] public string TrackableName { get; set; }
        internal Status status;
        internal readonly List<ITrackableEventHandler> handlers = new();
        public void RegisterTrackableEventHandler(ITrackableEventHandler h) => handlers.Add(h);

        internal void SetStatus(Status s)
        {
            var prev = status;
            if (prev == s) return;
            status = s;
            foreach (var h in handlers.ToArray()) h.OnTrackableStateChanged(prev, s);
        }
    }

    public class ImageTargetBehaviour : TrackableBehaviour { }
    public class AnchorBehaviour : TrackableBehaviour { }

    // Its automatic hit test goes, every frame the camera sees a floor with the device tracker running, to the
    // method its inspector names (HandleAutomaticHitTest) on the components of the object tree it is in.
    public class PlaneFinderBehaviour : MonoBehaviour
    {
        void Update()
        {
            if (!StandInCamera.S.floor || !TrackerManager.Instance.GetTracker<PositionalDeviceTracker>().IsActive) return;
            var args = new object[] { new HitTest(transform.position) };
            var root = transform;
            while (root.parent != null) root = root.parent;
            foreach (var c in root.gameObject.GetComponentsInChildren<MonoBehaviour>())
                c.GetType().GetMethod("HandleAutomaticHitTest", new[] { typeof(HitTestResult) })?.Invoke(c, args);
        }
    }

    public class ContentPositioningBehaviour : MonoBehaviour
    {
        // Makes the anchor the content is placed on.
        public void PositionContentAtPlaneAnchor(HitTestResult hit)
        {
            var anchor = new GameObject("PlaneAnchor");
            anchor.AddComponent<AnchorBehaviour>();
            anchor.transform.position = hit.Position;
        }
    }

    public class VuforiaBehaviour : MonoBehaviour { }
    public class VideoBackgroundBehaviour : MonoBehaviour { }
    public class VuforiaRuntime { }

    public static class GameObjectExtensions
    {
        public static void PositionAt(this GameObject go, Vector3 position) => go.transform.position = position;
    }
}

public class DefaultInitializationErrorHandler : MonoBehaviour { }
