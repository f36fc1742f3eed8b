// Stand-in for the Capture-and-Save gallery plug-in (CaptureAndSave, RefreshGalleryWrapper): logs what it is given; saved textures are kept.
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
    public void RefreshGallery(string path) => Debug.Log("RefreshGalleryWrapper.RefreshGallery " + path);
}
