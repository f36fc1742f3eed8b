using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections;

/// <summary>
/// Loads the advice service and starts an endless once-per-second coroutine that updates it. The
/// coroutine dispatches an advice at most every ZALVOLIO_ADVICE_DELAY seconds while the daily cap
/// is not reached. Advice clicks grant coins and log an analytics event.
/// </summary>
public class StartZalvolioAdviceServiceCommand : BaseCommand
{
	[Inject]
	public ZalvolioAdviceService service { get; private set;}

    /// <summary>
    /// The delay is in seconds of Time.time: 420 s is 7 minutes.
    /// </summary>
    public const float ZALVOLIO_ADVICE_DELAY = 420f;

    float lastZalvolioAdviceTime = 0f;

	public override void Execute()
	{
		service.LoadData();
        // Counting starts now, so the first advice can appear no sooner than one delay after
        // start.
        lastZalvolioAdviceTime = Time.time;
		dispatcher.AddListener(EventGlobal.E_AdviceClick, OnAdviceClicked);
		Executer.Execute(Update());
    }

    public IEnumerator Update()
    {
        while(true)
        {
            yield return new WaitForSeconds(1f);

            service.Update();

            // Both the delay and the per-day appearance limit must allow it. For example, with the
            // last advice at 100 s, the next one is possible after 520 s.
            if (Time.time > lastZalvolioAdviceTime + ZALVOLIO_ADVICE_DELAY && service.AppearancesCount < ZalvolioAdviceService.MAX_APPEARANCES_PER_DAY)
            {
				lastZalvolioAdviceTime = Time.time;
				dispatcher.Dispatch(EventGlobal.E_UIZalvolioAdviceShow, service.Get());
            }
        }
    }

	/// <summary>
	/// Each click pays COINS_FOR_CATCH coins through the coins-add event.
	/// </summary>
	public void OnAdviceClicked()
	{
		service.AdviceClicked();
		dispatcher.Dispatch(EventGlobal.E_ZalvolioCoinsAdd, ZalvolioAdviceService.COINS_FOR_CATCH);
		eventTracking.LogEvent("Zalvolio_Catched");
	}
}
