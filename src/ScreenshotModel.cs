/*
 * Static holder that shares one photo texture and its path across the program.
 */
using UnityEngine;

public static class ScreenshotModel
{
    public static Texture2D Photo
    {
        get;
        set;
    }

    public static string PhotoPath
    {
        get;
        set;
    }
}
