/*
 * Static helpers: ScreenRect scales fractional coordinates to pixels, and isDevice reports true.
 */
using UnityEngine;

public class DeviceTools : MonoBehaviour
{
    public static Rect ScreenRect(float left, float top, float width, float height)
    {
        // Width minus one means a fraction of 0.5 on a 1920-wide screen gives 959.5.
        float x = Screen.width - 1;
        float y = Screen.height - 1;
        return new Rect(x * left, y * top, x * width, y * height);
    }

    public static bool isDevice()
    {
        return true;
    }
}
