using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Generic message: OK, or yes and no, answer the model's callback and close the pop-up. Without a
/// model (E_UICanvasPopUpShow) any button just closes it.
/// </summary>
public class UIPopUpView : UIBasePopUpView
{
	public Text titleText;
	public Text messageText;
	public Button okButton;
	public Button yesButton;
	public Button noButton;
	PopUpModel _model;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(okButton, () => Answer(PopUpReturnModel.PopUpReturn.PopUpPressOk));
		AddListenerToButton(yesButton, () => Answer(PopUpReturnModel.PopUpReturn.PopUpPressYes));
		AddListenerToButton(noButton, () => Answer(PopUpReturnModel.PopUpReturn.PopUpPressNo));
	}

	public void InitPopUp(PopUpModel model)
	{
		_model = model;
		titleText.text = model.title;
		messageText.text = model.text;
		bool ok = model.type == PopUpModel.PopUpType.PopUpOk;
		okButton.gameObject.SetActive(ok);
		yesButton.gameObject.SetActive(!ok);
		noButton.gameObject.SetActive(!ok);
	}

	public void onAppBackButton()
	{
		Answer(okButton.gameObject.activeSelf ? PopUpReturnModel.PopUpReturn.PopUpPressOk : PopUpReturnModel.PopUpReturn.PopUpPressNo);
	}

	void Answer(PopUpReturnModel.PopUpReturn status)
	{
		if (_model != null && _model.callback != null)
		{
			_model.callback(new PopUpReturnModel(status, _model.text, true));
		}
		CloseAndDispatch(EventGlobal.E_UIPopUpHide);
	}

	public void RemoveView()
	{
	}
}
