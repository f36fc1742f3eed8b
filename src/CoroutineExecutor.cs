using System.Collections;
using UnityEngine;

/// <summary>
/// Runs the coroutines on a MonoBehaviour of its own object, "CoroutineExecutor".
/// </summary>
public class CoroutineExecutor : IExecutor
{
	private class Host : MonoBehaviour
	{
	}

	private readonly Host host = new GameObject("CoroutineExecutor").AddComponent<Host>();

	public void Execute(IEnumerator routine)
	{
		host.StartCoroutine(routine);
	}

	public void StopExecution(IEnumerator routine)
	{
		host.StopCoroutine(routine);
	}
}
