/*
 * Disables and destroys the not-enough-coins popup found by name, or logs an error if it is
 * absent; the name searched matches the one the show command assigns.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINotEnoughCoinsPopUpHideCommand : BaseCommand
{
    public UINotEnoughCoinsPopUpHideCommand() {}

    public override void Execute()
    {
        GameObject menu = GameObject.Find("UIZalvolioCoinsNotEnoughPopUp");
        if (!menu)
        {
            Log.Error("GameObject.Find UIZalvolioCoinsNoteEnoughPopUp == NULL");
        }
        else
        {
            menu.GetComponent<Canvas>().enabled = false;
            Object.Destroy(menu);
            menu = null;
        }
        Log.Write("UINotEnoughCoinsPopUpHideCommand");
    }
}
