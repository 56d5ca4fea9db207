// Stand-in for LeanTween: move, moveLocal and scale tweens with ease and delay. They advance with
// scaled time, so a pause freezes them, and they end exactly on their target.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only three ease types exist in this stub. LeanTween's enum has many more, such as easeOutQuad.
/// </summary>
public enum LeanTweenType { linear, easeInSine, easeInOutSine }

public class LTDescr
{
    internal GameObject target;
    internal int kind;
    internal Vector3 from, to;
    internal float time, elapsed, delay;
    internal bool begun;
    internal LeanTweenType ease = LeanTweenType.linear;

    public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }

    internal Vector3 Value
    {
        get { return kind == 0 ? target.transform.position : kind == 1 ? target.transform.localPosition : target.transform.localScale; }
        set
        {
            if (kind == 0) target.transform.position = value;
            else if (kind == 1) target.transform.localPosition = value;
            else target.transform.localScale = value;
        }
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    /// <summary>
    /// In this stub, init ignores its count and does nothing. LeanTween sizes its pool of tweens
    /// from that count.
    /// </summary>
    public static void init(int maxSimultaneousTweens) { }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, 0, to, time); }
    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, 1, to, time); }
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, 2, to, time); }

    public static void cancel(GameObject gameObject) { tweens.RemoveAll(t => t.target == gameObject); }
    internal static void cancelAll() { tweens.Clear(); }

    static LTDescr Add(GameObject gameObject, int kind, Vector3 to, float time)
    {
        LTDescr t = new LTDescr();
        t.target = gameObject;
        t.kind = kind;
        t.to = to;
        t.time = time;
        tweens.Add(t);
        return t;
    }

    /// <summary>The start value is taken when the delay has run out.</summary>
    internal static void Update(float deltaTime)
    {
        foreach (LTDescr t in tweens.ToArray())
        {
            if (t.target == null)
            {
                tweens.Remove(t);
                continue;
            }
            float dt = deltaTime;
            if (t.delay > 0)
            {
                t.delay -= dt;
                if (t.delay > 0) continue;
                dt = -t.delay;
            }
            if (!t.begun)
            {
                t.begun = true;
                t.from = t.Value;
            }
            t.elapsed += dt;
            if (t.elapsed >= t.time)
            {
                t.Value = t.to;
                tweens.Remove(t);
                continue;
            }
            float p = t.elapsed / t.time;
            if (t.ease == LeanTweenType.easeInSine) p = 1 - (float)Math.Cos(p * Math.PI / 2);
            else if (t.ease == LeanTweenType.easeInOutSine) p = (1 - (float)Math.Cos(p * Math.PI)) / 2;
            t.Value = t.from + (t.to - t.from) * p;
        }
    }
}
