// Stand-in for the Android video recorder plug-in (Capture): records nothing, keeps whether it is capturing.
using UnityEngine;

public class Capture : MonoBehaviour
{
    public bool IsCapturing { get; private set; }

    public void StartCapturing()
    {
        IsCapturing = true;
        Debug.Log("Capture.StartCapturing");
    }

    public void StopCapturing()
    {
        IsCapturing = false;
        Debug.Log("Capture.StopCapturing");
    }
}
