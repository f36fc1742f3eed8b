/*
 * A serializable container pairing an array of Effect entries with an array of Settings.
 */
using UnityEngine;
[System.Serializable]
public class DataConfig {
    public DataConfig()
    {

    }
    public Effect[] effects;
    public Settings[] settings; 
}
