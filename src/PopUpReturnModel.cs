/*
 * Reports how a pop-up closed: which button was pressed (Ok, Yes or No), some text, and whether
 * the HUD should show.
 */
using UnityEngine;

public class PopUpReturnModel{

    public enum PopUpReturn
    {
        PopUpPressOk,
        PopUpPressYes,
        PopUpPressNo
    }
    public PopUpReturn status;
    public string text = "";
    public bool showHUD =true;

    public PopUpReturnModel(PopUpReturn _status, string _text, bool _showHud)
    {
        this.status = _status;
        this.text = _text;
        showHUD = _showHud;
    }
}
