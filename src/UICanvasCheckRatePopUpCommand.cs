/*
 * Lets the command pass only when the reviewed preference is absent or not 1, and both RateUsModel
 * flags are true; every other case calls Fail().
 */
using UnityEngine;
public class UICanvasCheckRatePopUpCommand: BaseCommand
{
    public override void Execute()
    {
        if (!PlayerPrefs.HasKey("reviewed") || PlayerPrefs.GetInt("reviewed") != 1)
        {
            if (RateUsModel.animationLaunchWasSuccessful && RateUsModel.isFirstLaunch)
            {
            }else
            {
                Fail();
            }
        }else
        {
            Fail();
        }
        Log.Write("UICanvasCheckRatePopUpCommand");
    }
}
