using System.Collections;

/// <summary>
/// Runs coroutines for objects that cannot host one themselves, such as commands.
/// </summary>
public interface IExecutor
{
	void Execute(IEnumerator routine);
	void StopExecution(IEnumerator routine);
}
