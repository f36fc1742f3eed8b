/*
 * Measures play time on Unity's game clock and saves the running total of whole minutes to the
 * PlayerPrefs key "gameTime". Time is elapsedTime plus the current unpaused segment. Start and
 * Stop toggle IsPaused: Start launches the TimeSaving coroutine through Executor, and Stop folds
 * the current segment into elapsedTime. At each minute boundary TimeSaving updates TimeInMinutes,
 * saves the total and calls the single registered callback.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

public class MiniGameTimerModel
{
    private int startTotalTimeInMinutes;
    private float elapsedTime;
    private UnityAction onUpdate;

    [Inject]
    public IExecutor Executor { get; private set; }



    public float Time {
        get { return elapsedTime + (IsPaused ? 0 : UnityEngine.Time.time - lastActionTime); }
    }
    public int TimeInMinutes { get; private set; }

    public int TotalTimeInMinutes
    {
        get { return startTotalTimeInMinutes + TimeInMinutes; }
    }

    public bool IsPaused { get; private set; }

    private float lastActionTime;
    private IEnumerator timeSaving;

    public MiniGameTimerModel()
    {
        this.IsPaused = true;
        elapsedTime = 0;
        // The stored total is read once here, and TotalTimeInMinutes adds this session's minutes
        // to it.
        startTotalTimeInMinutes = PlayerPrefs.GetInt("gameTime", 0);
    }

    /// <summary>
    /// Does nothing while already running. Each real start launches TimeSaving through Executor,
    /// and Stop stops it.
    /// </summary>
    public void Start()
    {
        if (!IsPaused)
        {
            return;
        }

        this.IsPaused = false;

        lastActionTime = UnityEngine.Time.time;

        Executor.Execute(timeSaving = this.TimeSaving());
    }

    public void Stop()
    {
        if (IsPaused)
        {
            return;
        }

        this.IsPaused = true;
        Executor.StopExecution(timeSaving);

        elapsedTime += UnityEngine.Time.time - lastActionTime;
        lastActionTime = UnityEngine.Time.time;
    }

    private IEnumerator TimeSaving()
    {
        while (true)
        {
            // With TimeInMinutes at 2 this waits until Time exceeds 180; at 181.3 the next line
            // sets TimeInMinutes to 3.
            yield return new WaitUntil(() => Time > ((TimeInMinutes+1) * 60));

            TimeInMinutes = Mathf.FloorToInt(Time/60);
            PlayerPrefs.SetInt("gameTime", TotalTimeInMinutes);
            if(onUpdate!=null)
                onUpdate();
        }
    }

    public void OnUpdateData(UnityAction action)
    {
        // Replaces any earlier callback rather than adding another one.
        this.onUpdate = action;
    }
}
