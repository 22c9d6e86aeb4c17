// Stand-in for the iTween tweening plug-in, written from the game's calls alone: Hash, MoveTo,
// ScaleTo, RotateTo, RotateBy, FadeTo, ShakeRotation, Pause and Resume. The host (Host.cs) advances
// the tweens once a frame by Time.deltaTime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Tweens live in one static list advanced by the host. Unlike iTween, no iTween component is added
/// to the target.
/// </summary>
public static class iTween
{
    /// <summary>
    /// Only six ease types exist here, fewer than iTween offers.
    /// </summary>
    public enum EaseType { linear, easeOutBounce, easeInBounce, easeInOutBounce, easeInOutQuint, easeInOutBack }

    /// <summary>loop restarts each pass and pingPong reverses; such tweens never end.</summary>
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Scale, Rotate, Fade, Shake }

    sealed class Tween
    {
        internal GameObject target;
        internal Kind kind;
        internal bool by, local, started, paused;
        internal Hashtable args;
        internal float delay, elapsed, duration;
        internal Vector3 from, to;
        internal EaseType ease;
        internal LoopType loop;
    }

    static readonly List<Tween> tweens = new List<Tween>();

    /// <summary>Keys are case-insensitive.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        // An odd trailing argument is silently dropped. iTween's Hash instead logs an error and
        // returns null for an odd count.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return table;
    }

    /// <summary>x, y, z or "position"; missing axes keep their value; "islocal" moves localPosition.</summary>
    public static void MoveTo(GameObject target, Hashtable args) => Add(target, Kind.Move, args);

    public static void ScaleTo(GameObject target, Hashtable args) => Add(target, Kind.Scale, args);

    /// <summary>Euler degrees, the short way round.</summary>
    public static void RotateTo(GameObject target, Hashtable args) => Add(target, Kind.Rotate, args);

    /// <summary>Full turns: 0.5 is 180 degrees.</summary>
    public static void RotateBy(GameObject target, Hashtable args) => Add(target, Kind.Rotate, args, true);

    /// <summary>"a": the SpriteRenderer's alpha.</summary>
    public static void FadeTo(GameObject target, Hashtable args) => Add(target, Kind.Fade, args);

    public static void ShakeRotation(GameObject target, Hashtable args) => Add(target, Kind.Shake, args);

    public static void Pause(GameObject target) => tweens.Where(t => t.target == target).ToList().ForEach(t => t.paused = true);

    public static void Resume(GameObject target) => tweens.Where(t => t.target == target).ToList().ForEach(t => t.paused = false);

    static void Add(GameObject target, Kind kind, Hashtable args, bool by = false)
    {
        // Without "easetype" this stub eases linearly, whereas iTween's default ease is
        // easeOutExpo.
        var ease = args["easetype"];
        tweens.Add(new Tween
        {
            target = target.transform.gameObject,
            kind = kind,
            by = by,
            args = args,
            delay = Number(args, "delay", 0f),
            local = args["islocal"] is bool local && local,
            ease = ease is string name ? (EaseType)Enum.Parse(typeof(EaseType), name, true) : ease is EaseType type ? type : EaseType.linear,
            loop = args["looptype"] is LoopType loop ? loop : LoopType.none
        });
    }

    static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static Vector3 Axes(Hashtable args, Vector3 otherwise) =>
        new Vector3(Number(args, "x", otherwise.x), Number(args, "y", otherwise.y), Number(args, "z", otherwise.z));

    internal static void Clear() => tweens.Clear();

    internal static void Advance(float deltaTime)
    {
        foreach (var tween in tweens.ToList())
        {
            if (!tweens.Contains(tween)) continue;
            if (!tween.target) { tweens.Remove(tween); continue; }
            if (tween.paused || !tween.target.activeInHierarchy) continue;
            if (!tween.started)
            {
                tween.delay -= deltaTime;
                if (tween.delay > 1e-6f) continue;
                Begin(tween);
            }
            tween.elapsed += deltaTime;
            float progress = tween.duration <= 0f ? 1f : tween.elapsed / tween.duration;
            if (progress < 1f)
            {
                Apply(tween, Ease(tween.ease, progress), progress);
            }
            else if (tween.loop == LoopType.none)
            {
                Apply(tween, 1f, 1f);
                tweens.Remove(tween);
                Complete(tween);
            }
            else
            {
                tween.elapsed = tween.duration <= 0f ? 0f : tween.elapsed - tween.duration;
                if (tween.loop == LoopType.pingPong) (tween.from, tween.to) = (tween.to, tween.from);
                Apply(tween, 0f, 0f);
            }
        }
    }

    /// <summary>Takes the start values and replaces the running tween of the same kind.</summary>
    static void Begin(Tween tween)
    {
        tween.started = true;
        tweens.RemoveAll(t => t != tween && t.started && t.target == tween.target && t.kind == tween.kind);
        var transform = tween.target.transform;
        var args = tween.args;
        switch (tween.kind)
        {
            case Kind.Move:
                tween.from = tween.local ? transform.localPosition : transform.position;
                tween.to = args["position"] is Vector3 position ? position : Axes(args, tween.from);
                break;
            case Kind.Scale:
                tween.from = transform.localScale;
                tween.to = Axes(args, tween.from);
                break;
            case Kind.Rotate:
                tween.from = tween.local ? transform.localEulerAngles : transform.eulerAngles;
                tween.to = tween.by ? tween.from + Axes(args, Vector3.zero) * 360f : Axes(args, tween.from);
                if (!tween.by)
                {
                    tween.to = new Vector3(Shortest(tween.from.x, tween.to.x), Shortest(tween.from.y, tween.to.y), Shortest(tween.from.z, tween.to.z));
                }
                break;
            case Kind.Fade:
                var renderer = tween.target.GetComponent<SpriteRenderer>();
                tween.from = new Vector3(renderer == null ? 1f : renderer.color.a, 0f, 0f);
                tween.to = new Vector3(Number(args, "a", tween.from.x), 0f, 0f);
                break;
            case Kind.Shake:
                tween.from = transform.eulerAngles;
                tween.to = Axes(args, Vector3.zero);
                break;
        }
        float distance = tween.kind == Kind.Shake ? tween.to.magnitude : Vector3.Distance(tween.from, tween.to);
        tween.duration = args.ContainsKey("time") ? Number(args, "time", 1f)
            : args.ContainsKey("speed") ? distance / Number(args, "speed", 1f) : 1f;
    }

    static float Shortest(float from, float to)
    {
        float delta = ((to - from) % 360f + 540f) % 360f - 180f;
        return from + delta;
    }

    static void Apply(Tween tween, float eased, float progress)
    {
        var transform = tween.target.transform;
        var value = tween.from + (tween.to - tween.from) * eased;
        switch (tween.kind)
        {
            case Kind.Move:
                if (tween.local) transform.localPosition = value; else transform.position = value;
                break;
            case Kind.Scale:
                transform.localScale = value;
                break;
            case Kind.Rotate:
                if (tween.local) transform.localEulerAngles = value; else transform.eulerAngles = value;
                break;
            case Kind.Fade:
                var renderer = tween.target.GetComponent<SpriteRenderer>();
                if (renderer != null) { var c = renderer.color; c.a = value.x; renderer.color = c; }
                break;
            case Kind.Shake:
                float left = progress >= 1f ? 0f : 1f - progress;
                float Jitter(float amount) => UnityEngine.Random.Range(-amount, amount) * left;
                transform.eulerAngles = tween.from + new Vector3(Jitter(tween.to.x), Jitter(tween.to.y), Jitter(tween.to.z));
                break;
        }
    }

    /// <summary>"oncomplete" goes by name to "oncompletetarget", else to the moved object.</summary>
    static void Complete(Tween tween)
    {
        // Only oncomplete is called, with no argument. oncompleteparams and iTween's other
        // callbacks, such as onstart and onupdate, are ignored here.
        if (!(tween.args["oncomplete"] is string method)) return;
        var receiver = tween.args["oncompletetarget"] as GameObject ?? tween.target;
        if (receiver) Host.Send(receiver, method);
    }

    static float Ease(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.easeOutBounce: return BounceOut(t);
            case EaseType.easeInBounce: return 1f - BounceOut(1f - t);
            case EaseType.easeInOutBounce: return t < 0.5f ? (1f - BounceOut(1f - 2f * t)) / 2f : (1f + BounceOut(2f * t - 1f)) / 2f;
            case EaseType.easeInOutQuint: return t < 0.5f ? 16f * t * t * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 5) / 2f;
            case EaseType.easeInOutBack:
                const float s = 1.70158f * 1.525f;
                return t < 0.5f ? (float)(Math.Pow(2 * t, 2) * ((s + 1) * 2 * t - s)) / 2f
                    : (float)(Math.Pow(2 * t - 2, 2) * ((s + 1) * (t * 2 - 2) + s) + 2) / 2f;
            default: return t;
        }
    }

    static float BounceOut(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1f / d) return n * t * t;
        if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
        t -= 2.625f / d;
        return n * t * t + 0.984375f;
    }
}
