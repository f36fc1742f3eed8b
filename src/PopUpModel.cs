using System;

/// <summary>
/// What UIPopUpView shows: title, text and the callback for the pressed button.
/// </summary>
public class PopUpModel
{
    public enum PopUpType
    {
        PopUpOk
    }

    public string title;
    public string text;
    public Action<PopUpReturnModel> callback;

    public PopUpModel(PopUpType type, string title, string text, Action<PopUpReturnModel> callback, object data)
    {
        this.title = title;
        this.text = text;
        this.callback = callback;
    }
}
