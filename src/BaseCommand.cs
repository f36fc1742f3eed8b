using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using UnityEngine;

/// <summary>
/// Base of the game's commands: an event command (the context dispatcher comes from EventCommand)
/// with the services commands share and the Object helpers a MonoBehaviour would have.
/// </summary>
public class BaseCommand : EventCommand
{
	/// <summary>
	/// The dispatched event; commands read its data.
	/// </summary>
	public IEvent eventData
	{
		get { return evt; }
	}

	[Inject]
	public IMediationBinder mediationBinder { get; set; }

	[Inject]
	public IExecutor Executer { get; set; }

	[Inject]
	public IEventTracking eventTracking { get; set; }

	/// <summary>
	/// The AR camera object, whose Camera renders the canvases; null while it is not in the scene.
	/// </summary>
	protected GameObject getCamera()
	{
		return GameObject.Find("ARCamera");
	}

	protected static Object Instantiate(Object original)
	{
		return Object.Instantiate(original);
	}

	protected static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		return Object.Instantiate(original, position, rotation);
	}

	protected static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}
}
