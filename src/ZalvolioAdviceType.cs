/// <summary>
/// Read as ints from the advices data. AnyTime (the night) takes the all-day tips.
/// </summary>
public enum ZalvolioAdviceType
{
    Morning,
    Afternoon,
    Evening,
    Any,
    AnyTime = Any
}
