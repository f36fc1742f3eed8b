// Stand-in for the Capture-and-Save gallery plug-in (CaptureAndSave, RefreshGalleryWrapper): logs and keeps what it is given.
using System.Collections.Generic;
using UnityEngine;

public class CaptureAndSave : MonoBehaviour
{
    public static readonly List<Texture2D> Saved = new();
    public GameObject refreshGalleryPrefab;

    public void SaveTextureToGallery(Texture2D texture)
    {
        Saved.Add(texture);
        Debug.Log("CaptureAndSave.SaveTextureToGallery");
    }
}

public class RefreshGalleryWrapper : MonoBehaviour
{
    public static readonly List<string> Refreshed = new();

    public void RefreshGallery(string path)
    {
        Refreshed.Add(path);
        Debug.Log("RefreshGalleryWrapper.RefreshGallery " + path);
    }
}
