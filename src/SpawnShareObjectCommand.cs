/*
 * Instantiates the Prefabs/Share resource and names it ShareObject, so the share and delete
 * commands can find it by name.
 */
using UnityEngine;

public class SpawnShareObjectCommand : BaseCommand
{
    public override void Execute()
	 {
        var newPrefab = Instantiate(Resources.Load("Prefabs/Share")) as GameObject;
        newPrefab.name = "ShareObject";
        Log.Write("SpawnShareObjectCommand");
    }
}
