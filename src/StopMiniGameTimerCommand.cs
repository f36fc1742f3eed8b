using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Stops the injected mini-game timer model.
/// </summary>
public class StopMiniGameTimerCommand : BaseCommand
{
    [Inject]
    public MiniGameTimerModel timer { get; private set; }
    
    public override void Execute()
    {
        timer.Stop();
    }
}
