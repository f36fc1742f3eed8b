/// <summary>
/// Three kinds, implicitly numbered Mixing 0, Baking 1 and Glazing 2.
/// </summary>
public enum CookType
{
    Mixing,
    Baking,
    Glazing
}
