/*
 * Captures a frame from the camera sent with the take-screenshot event and saves it as a PNG. The
 * event handler checks the camera. TakeScreenShot stores it and starts a coroutine that renders it
 * into an offscreen texture, reads the pixels, writes the file and asks the gallery to rescan it.
 * After a short wait the coroutine publishes the texture and path to ScreenshotModel and
 * dispatches share-popup and preview events. LoadView must run before any event arrives, and
 * RemoveView detaches the listener.
 */
using System.IO;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using strange.extensions.dispatcher.eventdispatcher.api;

public class ScreenShotView : BaseView
{
    private Camera _screenCamera;

    [SerializeField]
    private CaptureAndSave _capture;

    private Texture2D _lastPhotoTexture;
    public string _lastPhotoPath;

    private string ANDROID_GALLARY_PATH = "/storage/emulated/0/DCIM";

    #region Hook Functions
    /// <summary>
    /// Mediator function hook up for this page here
    /// </summary>
    public void LoadView()
    {
        dispatcher.AddListener(EventGlobal.E_TakeScreenshot, TakeScreenshotEvent);
    }

    /// <summary>
    /// The payload must be a Camera. A null payload casts to null and is logged, while a payload of
    /// any other type makes the cast throw before the null check runs.
    /// </summary>
    public void TakeScreenshotEvent(IEvent data)
    {
        Camera cam = (Camera)data.data;

        if(cam != null)
        {
            TakeScreenShot(cam);
        }
        else
        {
            Log.Error("cam == null TakeScreenshotEvent");
        }        
    }

    /// <summary>
    /// Mediator function remove setup for this page here
    /// </summary>
    public void RemoveView()
    {
        dispatcher.RemoveListener(EventGlobal.E_TakeScreenshot, TakeScreenshotEvent);
    }

    /// <summary>
    /// The leading slash lets the name be appended straight to a directory path. Because the stamp
    /// stops at seconds, two captures in the same second get the same name, and the later write
    /// replaces the earlier file.
    /// </summary>
    private static string ScreenShotName()
    {        
        return string.Format("/Zalvolio_{0}.png", System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
    }

    #endregion

    #region Function
    public void TakeScreenShot(Camera cam)
    {
        if(cam != null)
        {
           // The camera is kept in a field because the coroutine reads it only after its first
           // yield, so a second request before then makes both captures use the newer camera.
           _screenCamera = cam;
            StartCoroutine(CaptureScreenShot());
            eventTracking.LogEvent("Take_Photo");
        }
        else
        {
            Log.Error("Cam == Null TakeScreenShot");
        }
    }

    private IEnumerator CaptureScreenShot()
    {
        yield return new WaitForFixedUpdate();

        RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
        _screenCamera.targetTexture = rt;
        Texture2D screenShot = new Texture2D(_screenCamera.targetTexture.width, _screenCamera.targetTexture.height, TextureFormat.RGB24, false);
        _screenCamera.Render();
        // ReadPixels copies from RenderTexture.active, so it must point at rt here and be cleared
        // afterwards.
        RenderTexture.active = rt;

        screenShot.ReadPixels(new Rect(0, 0, _screenCamera.targetTexture.width, _screenCamera.targetTexture.height), 0, 0);
        screenShot.Apply();
        _screenCamera.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(rt);

        // The previous photo's texture is released as this one replaces it.
        if (_lastPhotoTexture != null)
        {
            Destroy(_lastPhotoTexture);
        }
        _lastPhotoTexture = screenShot;

        string filename = ScreenShotName();
        byte[] bytes = screenShot.EncodeToPNG();
        _lastPhotoPath = (Directory.Exists(ANDROID_GALLARY_PATH) ? ANDROID_GALLARY_PATH : Application.persistentDataPath) + filename;

        // Writes straight into the gallery folder when it exists; otherwise the plugin saves the
        // image to the gallery, and the copy shared is written in the app's folder.
        if (!Directory.Exists(ANDROID_GALLARY_PATH))
        {
            _capture.SaveTextureToGallery(screenShot);
            File.WriteAllBytes(_lastPhotoPath, bytes);
        }
        else
        {
            File.WriteAllBytes(_lastPhotoPath, bytes);
        }
        //Starts scanning for the new image
        _capture.refreshGalleryPrefab.GetComponent<RefreshGalleryWrapper>().RefreshGallery(_lastPhotoPath);

        yield return new WaitForSeconds(0.05f);

        ScreenshotModel.Photo = GetLastPhotoTexture();
        ScreenshotModel.PhotoPath = GetLastPhotoPath();
        
        dispatcher.Dispatch(EventGlobal.E_UICanvasSharePopUpShow);
        dispatcher.Dispatch(EventGlobal.E_ScreenshotPreview, GetLastPhotoTexture());                                    // Send Event with screenshot 
    }

    /// <summary>
    /// Null until the first capture completes.
    /// </summary>
    public Texture2D GetLastPhotoTexture()
    {
        return _lastPhotoTexture;
    }

    public string GetLastPhotoPath()
    {
        return _lastPhotoPath;
    }
}

#endregion
