/*
 * Finds the active object named UISunEnergyNotEnoughPopUp, turns off its canvas and destroys it.
 * If it is not found, only an error is logged; the closing log line runs on both paths.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UISunEnergyNotEnoughPopUpHideCommand : BaseCommand
{
    public override void Execute()
    {
        GameObject UISunEnergyNotEnoughPopUp = GameObject.Find("UISunEnergyNotEnoughPopUp");
        if (!UISunEnergyNotEnoughPopUp)
        {
            Log.Error("GameObject.Find UISunEnergyNotEnoughPopUp == NULL");
        }
        else
        {
            // Destroy is deferred to the end of the frame, so turning off the canvas here hides
            // the pop-up immediately.
            Canvas canvas = UISunEnergyNotEnoughPopUp.GetComponent<Canvas>();
            canvas.enabled = false;

            Object.Destroy(UISunEnergyNotEnoughPopUp);
            UISunEnergyNotEnoughPopUp = null;
        }
        Log.Write("UISunEnergyNotEnoughPopUpHideCommand");
    }
}
