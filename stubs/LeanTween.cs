// Stand-in for the LeanTween tween library (LeanTween, LTDescr, LTSpline, LeanTweenType), written
// from the scripts' calls: each tween moves or scales its object a little every frame on scaled
// time, and Host advances them.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInSine, easeInOutQuad, easeInExpo, easeInOutExpo }

public class LTSpline
{
    public Vector3[] pts;

    public LTSpline(params Vector3[] pts) { this.pts = pts; }

    /// <summary>Catmull-Rom through the points between the first and the last, which only shape the curve.</summary>
    public Vector3 point(float ratio)
    {
        int segments = pts.Length - 3;
        // The ratio is split evenly over the segments, so speed changes with each segment's
        // length, while LeanTween's LTSpline by default moves at a constant speed along the curve.
        float at = Mathf.Clamp01(ratio) * segments;
        int i = Math.Min((int)at, segments - 1);
        float t = at - i, t2 = t * t, t3 = t2 * t;
        Vector3 p0 = pts[i], p1 = pts[i + 1], p2 = pts[i + 2], p3 = pts[i + 3];
        return (p1 * 2 + (p2 - p0) * t + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * t2 + (p1 * 3 - p0 - p2 * 3 + p3) * t3) * 0.5f;
    }
}

public class LTDescr
{
    internal enum Kind { Spline, MoveLocal, Scale }

    internal GameObject target;
    internal Kind kind;
    internal Vector3 from, to;
    internal LTSpline spline;
    internal float duration, passed, delay;
    internal bool paused, begun, destroyOnComplete;
    LeanTweenType ease = LeanTweenType.linear;
    Action onComplete;
    Action<object> onCompleteWithArgument;

    public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
    public LTDescr setOnComplete(Action<object> action) { onCompleteWithArgument = action; return this; }
    public LTDescr setDestroyOnComplete(bool destroy) { destroyOnComplete = destroy; return this; }

    /// <summary>Moves the tween on by dt; true once it has finished.</summary>
    internal bool Advance(float dt)
    {
        if (delay > 0)
        {
            delay -= dt;
            if (delay > 0) return false;
            dt = -delay;
        }
        if (!begun)
        {
            begun = true;
            from = kind == Kind.Scale ? target.transform.localScale : target.transform.localPosition;
        }
        passed += dt;
        float ratio = duration <= 0 ? 1 : Mathf.Clamp01(passed / duration);
        float eased = Ease(ratio);
        if (kind == Kind.Spline) target.transform.position = spline.point(eased);
        else if (kind == Kind.MoveLocal) target.transform.localPosition = from + (to - from) * eased;
        else target.transform.localScale = from + (to - from) * eased;
        return ratio >= 1;
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
            case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - (float)Math.Pow(-2 * t + 2, 2) / 2;
            case LeanTweenType.easeInExpo: return t == 0 ? 0 : (float)Math.Pow(2, 10 * t - 10);
            case LeanTweenType.easeInOutExpo:
                if (t == 0 || t == 1) return t;
                return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, -20 * t + 10)) / 2;
            default: return t;
        }
    }

    internal void Complete()
    {
        if (onComplete != null) onComplete();
        if (onCompleteWithArgument != null) onCompleteWithArgument(null);
        if (destroyOnComplete) UnityEngine.Object.Destroy(target);
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(GameObject target, LTDescr.Kind kind, Vector3 to, float time, LTSpline spline = null)
    {
        LTDescr d = new LTDescr { target = target, kind = kind, to = to, duration = time, spline = spline };
        tweens.Add(d);
        return d;
    }

    public static LTDescr moveSpline(GameObject target, Vector3[] path, float time)
    {
        return Add(target, LTDescr.Kind.Spline, path[path.Length - 2], time, new LTSpline(path));
    }

    public static LTDescr moveLocal(GameObject target, Vector3 to, float time) { return Add(target, LTDescr.Kind.MoveLocal, to, time); }

    public static LTDescr scale(GameObject target, Vector3 to, float time) { return Add(target, LTDescr.Kind.Scale, to, time); }

    public static LTDescr scale(RectTransform target, Vector3 to, float time) { return scale(target.gameObject, to, time); }

    public static void cancel(GameObject target) { tweens.RemoveAll(d => d.target == (object)target); }

    public static void pause(GameObject target) { SetPaused(target, true); }

    public static void resume(GameObject target) { SetPaused(target, false); }

    static void SetPaused(GameObject target, bool paused)
    {
        foreach (LTDescr d in tweens)
            if (d.target == (object)target) d.paused = paused;
    }

    internal static void Advance(float dt)
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!tweens.Contains(d) || d.paused) continue;
            if (d.target == null) { tweens.Remove(d); continue; }
            bool finished;
            try { finished = d.Advance(dt); }
            catch (Exception e) { tweens.Remove(d); Host.Report(e); continue; }
            if (!finished) continue;
            tweens.Remove(d);
            try { d.Complete(); }
            catch (Exception e) { Host.Report(e); }
        }
    }

    internal static void Clear() { tweens.Clear(); }
}
