/*
 * Text and colours for a warning pop-up; the one-argument constructor keeps the default red text
 * and white outline.
 */
using UnityEngine;

public class WarningPopUpModel {

	public string description = "test description";
    public Color colorText = Color.red;
    public Color colorOutLine = Color.white;
    public WarningPopUpModel(string _description, Color _colorText, Color _colorOutline)
    {
        this.colorText = _colorText;
        this.colorOutLine = _colorOutline;
        this.description = _description;
    }
    public WarningPopUpModel(string _description)
    {
        this.description = _description;
    }

}
