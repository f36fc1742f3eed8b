/// <summary>
/// Three levels with explicit values, so an int of 0, 1 or 2 casts directly to one of them.
/// </summary>
public enum ChestLevel
{
    Zero = 0,
    First = 1,
    Second = 2
}
