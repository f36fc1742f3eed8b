/// <summary>
/// Process-wide static flags: isFirstLaunch starts true and animationLaunchWasSuccessful starts
/// false.
/// </summary>
public static class RateUsModel
{
    public static bool isFirstLaunch = true;
    public static bool animationLaunchWasSuccessful = false;
}
