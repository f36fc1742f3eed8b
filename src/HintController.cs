/*
 * Shows a particle hint over a named target: GiveHint cancels any pending hint, finds the matching
 * entry, moves and configures the particle system, then schedules a DOTween sequence that waits,
 * plays the particles for showParticlesDuration and stops them. HasScheduldedHint reports whether
 * that sequence is still running, and completion or kill clears the reference.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class HintController : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem particleSystem;

    [SerializeField]
    private float showParticlesDuration = 1.5f;

    [SerializeField]
    private List<Hint> hints = new List<Hint>();

    private Sequence hintScheduler;

    public bool HasScheduldedHint
    {
        // True only between GiveHint and the sequence finishing or being killed.
        get { return hintScheduler != null && hintScheduler.IsPlaying();}
    }

    public void GiveHint(float delayBeforeAction, string targetName)
    {
        // Cancelling first means a new request replaces the old hint even when the name is not
        // found.
        CancelHint();

        foreach (var hint in hints)
        {
            // The first hint whose target name matches is used.
            if (hint.target.name.Equals(targetName))
            {
                particleSystem.transform.position = hint.target.position;
                SetupParticles(hint);

                hintScheduler = DOTween.Sequence ();
                // Timeline: wait delayBeforeAction, Play, wait showParticlesDuration, Stop; e.g. 2
                // and 1.5 show particles from 2 s to 3.5 s.
                hintScheduler
                    .AppendInterval (delayBeforeAction)
                    .AppendCallback (() => particleSystem.Play ())
                    .AppendInterval (showParticlesDuration)
                    .AppendCallback (() => particleSystem.Stop ())
                    .Play ()
                    .OnComplete (() => hintScheduler = null)
                    .OnKill (() => hintScheduler = null);
                return;
            }
        }

        Debug.LogError(string.Format("'{0}' object is not found", targetName));
    }

    public void CancelHint()
    {
        // Kill runs the OnKill callback, which sets hintScheduler back to null.
        if(hintScheduler != null)
            hintScheduler.Kill();

        if(particleSystem.isPlaying)
            particleSystem.Stop ();
    }

    private void SetupParticles(Hint hintConfig)
    {
        // shape and emission are module structs whose setters write straight to the particle
        // system, so the local copies need no reassignment.
        var psShape = particleSystem.shape;
        psShape.shapeType = hintConfig.shapeType;
        psShape.scale = hintConfig.scale;

        var psEmmision = particleSystem.emission;
        psEmmision.rateOverTime = hintConfig.emissionRate;
    }

    [System.Serializable]
    public struct Hint
    {
        public Transform target;
        public ParticleSystemShapeType shapeType;
        public Vector2 scale;
        public int emissionRate;
    }
}
