/*
 * Animates the child objects as lamps in one of two modes picked by workState in Start. Mode 0
 * cycles: all lamps blink together, then they light one by one every speed seconds, while a
 * separate timer starts switching them off one by one after TimeToOffLights. Mode 1 turns every
 * third lamp on or off every TimeClip, endlessly. Count is a shared counter each phase uses up and
 * restores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ParticleLightMusicController : MonoBehaviour {

    /// <summary>
    /// 0 selects the blink-and-sweep cycle and 1 the every-third-lamp toggle; other values leave
    /// the lamps untouched.
    /// </summary>
    public int workState = 0;
    void Start () {

        // Saved before the first step decrements Count, so every blink phase runs Count blinks.
        _count = Count;
        for (int i = 0; i < transform.childCount; i++)
        {
            // Lamp order follows child order, which sets the order of both sweeps.
            lamps.Add(transform.GetChild(i).gameObject);
        }

        if (workState == 0)
        {
            TurnOnOffLights();
        }
        if (workState == 1)
        {
            SecondWorkState();
        }
    }

    private int number = 0;
    private List<GameObject> lamps = new List<GameObject>();
    public float TimeClip;
    public float speed;
    int numberOff = 0;
    int _count = 0;
    public int Count = 10;
    public float TimeToOffLights;

    private bool OnOffLights = false;
    private int LampID = 0;

    void TurnOnOffLights()
    {
        // Each step sets every lamp to OnOffLights, starting with off, then schedules the next
        // step and uses up one count; e.g. Count 10 and TimeClip 0.5 give ten steps over five
        // seconds.
        if(Count!=0)
        for (int i = 0; i < transform.childCount; i++)
        {
            lamps[i].gameObject.SetActive(OnOffLights);
        }
        if (Count != 0)
        {
            StartCoroutine(Waite());
            Count--;
        }
        else
        {
            // Count is restored so the lighting sweep gets its own set of passes while the
            // switch-off timer runs separately.
            Count = _count;
            TurnOnLamp();
            StartCoroutine(WaitToStartOffLamps());
        }
    }

    private System.Collections.IEnumerator Waite()
    {
        yield return new WaitForSeconds(TimeClip);
        OnOffLights = !OnOffLights;
        TurnOnOffLights();
    }

    private System.Collections.IEnumerator WaitToStartOffLamps()
    {
        yield return new WaitForSeconds(TimeToOffLights);
        TurnOffLamp(); 
    }

    void TurnOnLamp()
    {
        // Each wrap back to lamp 0 uses one count; with Count 10 the first sweep makes eleven
        // passes before blinking resumes.
        if (number < lamps.Count)
        {
            lamps[number].gameObject.SetActive(true);
            StartCoroutine(WaiteNextLamp());
        }
        else
        {
            if (Count != 0)
            {
                    number = 0;
                    lamps[number].gameObject.SetActive(true);
                    StartCoroutine(WaiteNextLamp());
                    Count--;
            }
            else
            {
                Count = _count;
                TurnOnOffLights();
            }
        }
    }

    private System.Collections.IEnumerator WaiteNextLamp()
    {
        yield  return new WaitForSeconds(speed);
        number++;
        TurnOnLamp();
    }

    void TurnOffLamp()
    {
        // The switch-off sweep never uses up Count: it keeps wrapping while Count is non-zero and
        // stops at the end of a pass once Count is zero.
        if (numberOff < lamps.Count)
        {
            lamps[numberOff].gameObject.SetActive(false);
            StartCoroutine(WaiteNextLampOff());
        }
        else
        {
            if(Count != 0)
            {
                numberOff = 0;
                lamps[numberOff].gameObject.SetActive(false);
                StartCoroutine(WaiteNextLampOff());
            }
        }
    }

    private System.Collections.IEnumerator WaiteNextLampOff()
    {
        yield return new WaitForSeconds(speed);
        numberOff++;
        TurnOffLamp();
    }

    void SecondWorkState()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // LampID is a field that keeps counting across calls, so with a lamp count not
            // divisible by three the chosen lamps shift; e.g. with four lamps the first step picks
            // 0 and 3, the next picks 2.
            if (LampID == 0)
            {
                lamps[i].gameObject.SetActive(!OnOffLights);
            }
            LampID++;
            if(LampID == 3)
            {
                LampID = 0;
            }
        }
        StartCoroutine(WaitToNextStep());
    }

    private System.Collections.IEnumerator WaitToNextStep()
    {
        yield return new WaitForSeconds(TimeClip);
        SecondWorkState();
        // The flag flips after the next step is scheduled, so that step sees the new value; the
        // first step turns lamps on.
        OnOffLights = !OnOffLights;
    }
}
