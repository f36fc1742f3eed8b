/// <summary>
/// Holds an effect name and a duration, both set only by the constructor and read-only afterwards.
/// </summary>
public class CameraEffectModel
{
    public CameraEffectModel(string name, float duration)
    {
        this.effectName = name;
        this.effectDuration = duration;
    }

    public string effectName
    {
        get;
        private set;
    }

    public float effectDuration
    {
        get;
        private set;
    }
}
