// Stand-in for the share-sheet plug-ins NativeShare (Android) and Diffusion (iOS): each share is logged; NativeShare keeps it in Shared.
using System.Collections.Generic;
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    public static readonly List<string[]> Shared = new();

    public void Share(string body, string filePath, string url, string subject)
    {
        Shared.Add(new[] { body, filePath, url, subject });
        Debug.Log("NativeShare.Share " + filePath);
    }
}

public class Diffusion : MonoBehaviour
{
    public void Share(string message, string url) => Debug.Log("Diffusion.Share " + url);
}
