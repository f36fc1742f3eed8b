/// <summary>
/// Two states with default numbering: Cook 0 and Feed 1.
/// </summary>
public enum CookViewState
{
    Cook,
    Feed
}
