/*
 * Advances the tree field with Update before dispatching it, so the view receives the refreshed
 * field.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class GrowingTreesUpdateViewCommand : BaseCommand
{
	[Inject]
	public SweetTreeField field { get; private set; }
 	
	public override void Execute()
	{
		field.Update();
		dispatcher.Dispatch(EventGlobal.E_GrowingTreesUpdateView, field);
	}
}
