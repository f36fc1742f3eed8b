using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Starts the injected mini-game timer model.
/// </summary>
public class StartMiniGameTimerCommand : BaseCommand
{
    [Inject]
    public MiniGameTimerModel timer { get; private set; }
    
    public override void Execute()
    {
        timer.Start();
    }
}
