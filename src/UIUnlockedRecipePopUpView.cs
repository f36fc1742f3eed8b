using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Announces a newly unlocked recipe: its sweet, energy, two ingredients and cook type. OK (or
/// back) closes it through the exit callback.
/// </summary>
public class UIUnlockedRecipePopUpView : UIBasePopUpView
{
	[SerializeField] private Text sweetNameText;
	[SerializeField] private Text energyText;
	[SerializeField] private Text cookTypeText;
	[SerializeField] private Transform sweetContainer;
	[SerializeField] private Transform firstIngredientContainer;
	[SerializeField] private Transform secondIngredientContainer;
	[SerializeField] private Button okButton;
	private UnityAction onExit;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(okButton, OnBack);
	}

	/// <summary>
	/// A null recipe leaves the pop-up empty.
	/// </summary>
	public void ApplyData(Recipe recipe)
	{
		if (recipe == null)
		{
			return;
		}
		sweetNameText.text = recipe.SweetName;
		energyText.text = recipe.SweetEnergy.ToString();
		cookTypeText.text = recipe.CookType.ToString();
		Instantiate(Resources.Load<GameObject>(recipe.SweetPrefabReference), sweetContainer);
		Instantiate(recipe.FirstIngredient.Prefab, firstIngredientContainer);
		Instantiate(recipe.SecondIngredient.Prefab, secondIngredientContainer);
	}

	public void OnExit(UnityAction exit)
	{
		onExit = exit;
	}

	/// <summary>
	/// The exit callback runs once, after the closing animation.
	/// </summary>
	public void OnBack()
	{
		CloseThen(() =>
		{
			UnityAction exit = onExit;
			onExit = null;
			if (exit != null)
			{
				exit();
			}
		});
	}

	public void RemoveView()
	{
	}
}
