/*
 * Serializable settings that hold a single under-construction flag.
 */
using System;

[Serializable]
public class Settings {
    public Settings() { }

    public bool isunderconstruction;
}
