/*
 * Keeps the screen awake and unloads unused assets, holding the command for one frame before
 * Release.
 */
using System.Collections;
using UnityEngine;

public class RetainFewSecondsCommand : BaseCommand 
{
	public RetainFewSecondsCommand(){}

	public override void Execute() 
	{
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		Executer.Execute(WaitForSecondsPause());
		Retain();
	}

	IEnumerator WaitForSecondsPause()
	{
		Resources.UnloadUnusedAssets();
		yield return null;
		Release();
	}

}
