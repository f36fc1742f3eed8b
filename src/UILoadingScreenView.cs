using System.Collections;
using UnityEngine;

/// <summary>
/// Splash of the startup chain. The chain does not wait for the app config, so the splash hides
/// itself (its hide event also shows the start menu) once the effects are known, from the cache
/// or the server, or after maxTime when neither answers; it shows at least minTime.
/// </summary>
public class UILoadingScreenView : BaseView
{
	[Inject]
	public AppDataModel appDataModel { get; set; }
	public float minTime = 1f;
	public float maxTime = 5f;
	IEnumerator _hide;

	public void LoadView()
	{
		_hide = HideWhenLoaded();
		Executer.Execute(_hide);
	}

	IEnumerator HideWhenLoaded()
	{
		float end = Time.time + maxTime;
		yield return new WaitForSeconds(minTime);
		yield return new WaitUntil(() => appDataModel.effects.Count > 0 || Time.time >= end);
		dispatcher.Dispatch(EventGlobal.E_UICanvasLoadingScreenHide);
	}

	public void RemoveView()
	{
		Executer.StopExecution(_hide);
	}
}
