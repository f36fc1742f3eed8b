/// <summary>
/// Three story kinds, numbered by default: Power 0, Energy 1 and Intellect 2.
/// </summary>
public enum StoryType
{
    Power,
    Energy,
    Intellect
}
