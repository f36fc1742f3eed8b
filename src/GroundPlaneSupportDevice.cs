using UnityEngine;

/// <summary>
/// Ground plane needs the device tracker of a phone. Asked before Vuforia starts, so it checks the
/// platform only.
/// </summary>
public static class GroundPlaneSupportDevice
{
    public static bool IsGroundPlaneSupported()
    {
        return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
    }
}
