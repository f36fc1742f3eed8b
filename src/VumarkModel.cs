/*
 * Shared state for Vuforia VuMark handling: the last and current targets, prefabs, an asset
 * bundle, and downloading and show flags.
 */
using System.Collections.Generic;
using UnityEngine;
using Vuforia;

public class VumarkModel
{
    public Vuforia.VuMarkTarget LastVuMarkTarget
    {
        get;set;
    }

    public Vuforia.VuMarkTarget CurrentVuMarkTarget
    {
        get; set;
    }

    public List<GameObject> prefabs
    {
        get;set;
    }

    public AssetBundle assetBundle;

    public bool Downloading
    {
        get;
        set;
    }

    public bool Show
    {
        get;
        set;
    }
}
