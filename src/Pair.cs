/// <summary>
/// A taste name with its prefab suffix.
/// </summary>
public class Pair<T1, T2>
{
    public T1 Taste { get; private set; }
    public T2 Suffix { get; private set; }

    public Pair(T1 taste, T2 suffix)
    {
        Taste = taste;
        Suffix = suffix;
    }
}
