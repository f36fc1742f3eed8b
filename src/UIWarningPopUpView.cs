using UnityEngine.UI;

/// <summary>
/// Warning text in the model's colours. No hide command exists, so closing destroys the pop-up.
/// </summary>
public class UIWarningPopUpView : UIBasePopUpView
{
	public Text descriptionText;
	public Outline descriptionOutline;
	public Button closeButton;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(closeButton, onAppBackButton);
	}

	public void InitWarningPopUp(WarningPopUpModel model)
	{
		descriptionText.text = model.description;
		descriptionText.color = model.colorText;
		descriptionOutline.effectColor = model.colorOutLine;
	}

	public void onAppBackButton()
	{
		CloseThen(() => Destroy(gameObject));
	}

	public void RemoveView()
	{
	}
}
