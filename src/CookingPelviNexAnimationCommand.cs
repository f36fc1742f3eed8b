/*
 * Only logs the string payload as an animation name, or logs an error when it is null.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class CookingPelviNexAnimationCommand : BaseCommand
{
	public override void Execute()
	{
		string animation = (string)eventData.data;
		if(animation != null)
		{
			Debug.Log("Play " + animation + " animation");
		}
		else
		{
			Debug.LogError("CookingPelviNexAnimationCommand: animation == null");
		}
	}
}
