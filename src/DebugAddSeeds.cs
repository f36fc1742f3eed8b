using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Debug: adds ten random seeds, which may repeat.
/// </summary>
public class DebugAddSeeds : BaseCommand
{
	public DebugAddSeeds(){}

	[Inject]public SeedsInventoryModel inventory { get; private set; }
	[Inject]public SweetTreePrototypeManager seeds { get; private set; }

	public override void Execute() 
	{ 
		List<SweetTreeSeed> iList=new List<SweetTreeSeed>();
		List<SweetTreeSeed> tList=new List<SweetTreeSeed>();
		tList.AddRange(seeds.All());
		for (int i = 0; i < 10; i++) 
		{
			// Needs a non-empty catalog; with no entries the index is out of range.
			iList.Add(tList[Random.Range(0,tList.Count)]);
		}
		inventory.Add(iList);
		dispatcher.Dispatch(EventGlobal.E_SeedsInventoryUpdateView,inventory);
	}
}
