/*
 * Adds ten seed prototypes drawn at random, with repeats possible, to the seeds inventory and then
 * sends the seeds view update; an empty prototype list makes the index throw.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebugAddSeeds : BaseCommand
{
	public DebugAddSeeds(){}

	[Inject]public SeedsInventoryModel inventory { get; private set; }
	[Inject]public SweetTreePrototypeManager seeds { get; private set; }

	public override void Execute() 
	{ 
		List<SweetTreeSeed> addedSeeds=new List<SweetTreeSeed>();
		List<SweetTreeSeed> allSeeds=new List<SweetTreeSeed>();
		allSeeds.AddRange(seeds.All());
		for (int i = 0; i < 10; i++) 
		{
			addedSeeds.Add(allSeeds[Random.Range(0,allSeeds.Count)]);
		}
		inventory.Add(addedSeeds);
		dispatcher.Dispatch(EventGlobal.E_SeedsInventoryUpdateView,inventory);
	}
}
