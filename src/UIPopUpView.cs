using UnityEngine.UI;

/// <summary>
/// Generic message: OK (or back) answers the model's callback and closes the pop-up.
/// </summary>
public class UIPopUpView : UIBasePopUpView
{
	public Text titleText;
	public Text messageText;
	public Button okButton;
	PopUpModel _model;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(okButton, onAppBackButton);
	}

	public void InitPopUp(PopUpModel model)
	{
		_model = model;
		titleText.text = model.title;
		messageText.text = model.text;
	}

	public void onAppBackButton()
	{
		if (_model != null)
		{
			_model.callback(new PopUpReturnModel(PopUpReturnModel.PopUpReturn.PopUpPressOk, _model.text, true));
		}
		CloseAndDispatch(EventGlobal.E_UIPopUpHide);
	}

	public void RemoveView()
	{
	}
}
