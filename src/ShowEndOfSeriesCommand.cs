/*
 * Shows the end-of-series canvas and holds the command for three seconds. It then shows the splash
 * screen, clears the AR content, re-enables vumark scanning and hides the canvas before Release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowEndOfSeriesCommand : BaseCommand {

	public ShowEndOfSeriesCommand(){}
	public override void Execute() {
		MainContextView.DispatchStrangeEvent(EventGlobal.E_ShowCanvasEndOfSeries);
		Executer.Execute(WaitForSecondsPause());
		Retain();
	}

	IEnumerator WaitForSecondsPause(){
		yield return new WaitForSeconds(3.0f);
		MainContextView.DispatchStrangeEvent(EventGlobal.E_ShowSplashScreen);
		MainContextView.DispatchStrangeEvent(EventGlobal.E_VFClearARContent);
		MainContextView.DispatchStrangeEvent(EventGlobal.E_VumarkEnable);
		MainContextView.DispatchStrangeEvent(EventGlobal.E_HideCanvasEndOfSeries);
		Release();
	}
}
