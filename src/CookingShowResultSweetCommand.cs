/*
 * Calls ShowResultSweet on the cook model without refreshing any view.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class CookingShowResultSweetCommand : BaseCommand
{
	[Inject]
	public CookModel cookModel {get; private set;}

	public override void Execute()
	{
		cookModel.ShowResultSweet();
	}
}
