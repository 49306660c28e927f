// Stand-in for LeanTween (the tweening library): the calls the game makes. Tweens run for real on
// the engine stand-in's player loop (PlayerLoop.lateSystems), advanced by Time.deltaTime: a tween
// waits out its delay, takes its start value, moves to its end value over its time on its ease,
// loops or ping-pongs as set, then calls its onComplete. A tween whose GameObject is destroyed is
// dropped without completing.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    easeOutQuint,
    easeOutSine
}

public class LTDescr
{
    internal GameObject owner;
    internal bool hasOwner;
    internal float time;
    internal float delay;
    internal float passed;
    internal Func<float, float> ease = LeanTween.Linear;
    internal int loopsLeft = 1; // passes still to run, -1 for endless
    internal bool pingPong;
    internal bool reverse;
    internal bool started;
    internal bool done;
    internal Action begin;          // takes the start value once the delay is over
    internal Action<float> apply;   // sets the value for an eased ratio 0..1
    internal Action onComplete;

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        switch (easeType)
        {
            case LeanTweenType.easeOutQuint: ease = LeanTween.EaseOutQuint; break;
            case LeanTweenType.easeOutSine: ease = LeanTween.EaseOutSine; break;
        }
        return this;
    }

    public LTDescr setEaseInExpo() { ease = LeanTween.EaseInExpo; return this; }
    public LTDescr setEaseOutExpo() { ease = LeanTween.EaseOutExpo; return this; }
    public LTDescr setEaseInSine() { ease = LeanTween.EaseInSine; return this; }
    public LTDescr setEaseOutSine() { ease = LeanTween.EaseOutSine; return this; }
    public LTDescr setEaseInOutSine() { ease = LeanTween.EaseInOutSine; return this; }
    public LTDescr setEaseOutBounce() { ease = LeanTween.EaseOutBounce; return this; }

    /// <summary>Plays the tween this many times from its start, -1 for endless.</summary>
    public LTDescr setLoopCount(int loopCount)
    {
        pingPong = false;
        loopsLeft = loopCount < 0 ? -1 : Math.Max(loopCount, 1);
        return this;
    }

    /// <summary>Goes to the end and back this many times, -1 (or 0) for endless.</summary>
    public LTDescr setLoopPingPong(int loops)
    {
        pingPong = true;
        loopsLeft = loops <= 0 ? -1 : loops * 2;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    /// <summary>Advances the tween by dt; returns false once it is over.</summary>
    internal bool Advance(float dt)
    {
        if (done) return false;
        if (hasOwner && owner == null) return false; // destroyed: dropped, no onComplete
        if (delay > 0f)
        {
            delay -= dt;
            if (delay > 0f) return true;
            dt = -delay;
            delay = 0f;
        }
        if (!started)
        {
            started = true;
            begin?.Invoke();
        }
        passed += dt;
        float ratio = time > 0f ? Math.Min(passed / time, 1f) : 1f;
        apply?.Invoke(ease(reverse ? 1f - ratio : ratio));
        if (ratio < 1f) return true;

        if (loopsLeft < 0 || loopsLeft > 1)
        {
            if (loopsLeft > 1) loopsLeft--;
            passed = time > 0f ? Math.Min(passed - time, time) : 0f;
            if (pingPong) reverse = !reverse;
            return true;
        }
        done = true;
        onComplete?.Invoke();
        return false;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static bool hooked;

    /// <summary>Sets how many tweens may run at once; here the list grows as needed.</summary>
    public static void init(int maxSimultaneousTweens)
    {
        Hook();
        if (tweens.Capacity < maxSimultaneousTweens) tweens.Capacity = maxSimultaneousTweens;
    }

    static void Hook()
    {
        if (hooked) return;
        hooked = true;
        PlayerLoop.lateSystems += Update;
    }

    static LTDescr Add(GameObject owner, float time, Action begin, Action<float> apply)
    {
        Hook();
        var d = new LTDescr
        {
            owner = owner,
            hasOwner = !ReferenceEquals(owner, null),
            time = time,
            begin = begin,
            apply = apply
        };
        tweens.Add(d);
        return d;
    }

    static void Update()
    {
        float dt = Time.deltaTime;
        // Tweens started by a callback this frame begin next frame.
        foreach (var d in tweens.ToArray())
        {
            bool alive;
            try { alive = d.Advance(dt); }
            catch (Exception ex)
            {
                Debug.LogException(ex);
                alive = false;
            }
            if (!alive)
            {
                d.done = true;
                tweens.Remove(d);
            }
        }
    }

    // ----- calls -----

    public static LTDescr delayedCall(float delayTime, Action callback) =>
        Add(null, delayTime, null, null).setOnComplete(callback);

    public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action callback) =>
        Add(gameObject, delayTime, null, null).setOnComplete(callback);

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) =>
        Add(gameObject, time, null, k => callOnUpdate(from + (to - from) * k));

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 from = Vector3.zero;
        return Add(gameObject, time, () => from = t.position, k => t.position = from + (to - from) * k);
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 from = Vector3.zero;
        return Add(gameObject, time, () => from = t.localPosition, k => t.localPosition = from + (to - from) * k);
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        float from = 0f;
        return Add(gameObject, time, () => from = t.localPosition.y, k =>
        {
            Vector3 p = t.localPosition;
            t.localPosition = new Vector3(p.x, from + (to - from) * k, p.z);
        });
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        float from = 0f;
        return Add(gameObject, time, () => from = t.position.x, k =>
        {
            Vector3 p = t.position;
            t.position = new Vector3(from + (to - from) * k, p.y, p.z);
        });
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 from = Vector3.zero;
        return Add(gameObject, time, () => from = t.localScale, k => t.localScale = from + (to - from) * k);
    }

    /// <summary>Turns the world rotation to these euler angles, each axis the short way round.</summary>
    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 from = Vector3.zero, target = to;
        return Add(gameObject, time, () =>
        {
            from = t.rotation.eulerAngles;
            target = new Vector3(ClosestAngle(from.x, to.x), ClosestAngle(from.y, to.y), ClosestAngle(from.z, to.z));
        }, k => t.rotation = Quaternion.Euler(from + (target - from) * k));
    }

    /// <summary>Turns the local z angle to this value, the short way round.</summary>
    public static LTDescr rotateZ(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        float from = 0f, target = to;
        return Add(gameObject, time, () =>
        {
            from = t.localRotation.eulerAngles.z;
            target = ClosestAngle(from, to);
        }, k =>
        {
            Vector3 e = t.localRotation.eulerAngles;
            t.localRotation = Quaternion.Euler(e.x, e.y, from + (target - from) * k);
        });
    }

    /// <summary>Turns by this many degrees about the object's own axis (a full turn is allowed).</summary>
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Transform t = gameObject.transform;
        Quaternion from = Quaternion.identity;
        return Add(gameObject, time, () => from = t.localRotation,
            k => t.localRotation = from * Quaternion.AngleAxis(add * k, axis));
    }

    public static LTDescr alphaCanvas(CanvasGroup canvasGroup, float to, float time)
    {
        float from = 0f;
        return Add(canvasGroup.gameObject, time, () => from = canvasGroup.alpha,
            k => canvasGroup.alpha = from + (to - from) * k);
    }

    /// <summary>Fades the alpha of the Text on this RectTransform.</summary>
    public static LTDescr alphaText(RectTransform rectTransform, float to, float time)
    {
        var text = rectTransform.GetComponent<UnityEngine.UI.Text>();
        float from = 0f;
        return Add(rectTransform.gameObject, time, () => { if (text != null) from = text.color.a; }, k =>
        {
            if (text == null) return;
            Color c = text.color;
            text.color = new Color(c.r, c.g, c.b, from + (to - from) * k);
        });
    }

    /// <summary>Tints the Graphic (Image, Text) on this RectTransform.</summary>
    public static LTDescr color(RectTransform rectTransform, Color to, float time)
    {
        var graphic = rectTransform.GetComponent<UnityEngine.UI.Graphic>();
        Color from = Color.white;
        return Add(rectTransform.gameObject, time, () => { if (graphic != null) from = graphic.color; }, k =>
        {
            if (graphic == null) return;
            graphic.color = new Color(from.r + (to.r - from.r) * k, from.g + (to.g - from.g) * k,
                from.b + (to.b - from.b) * k, from.a + (to.a - from.a) * k);
        });
    }

    /// <summary>Stops every tween and delayed call on this object; none of them completes.</summary>
    public static void cancel(GameObject gameObject)
    {
        foreach (var d in tweens)
            if (d.hasOwner && ReferenceEquals(d.owner, gameObject)) d.done = true;
        tweens.RemoveAll(d => d.done);
    }

    public static void cancel(RectTransform rectTransform) => cancel(rectTransform.gameObject);

    public static void cancelAll()
    {
        foreach (var d in tweens) d.done = true;
        tweens.Clear();
    }

    /// <summary>True while a tween or delayed call on this object is waiting or running.</summary>
    public static bool isTweening(GameObject gameObject)
    {
        if (gameObject == null) return false;
        foreach (var d in tweens)
            if (!d.done && d.hasOwner && ReferenceEquals(d.owner, gameObject)) return true;
        return false;
    }

    static float ClosestAngle(float from, float to)
    {
        float diff = (to - from) % 360f;
        if (diff > 180f) diff -= 360f;
        else if (diff < -180f) diff += 360f;
        return from + diff;
    }

    // ----- eases: ratio 0..1 to progress 0..1 -----

    internal static float Linear(float t) => t;
    internal static float EaseInSine(float t) => 1f - (float)Math.Cos(t * Math.PI / 2);
    internal static float EaseOutSine(float t) => (float)Math.Sin(t * Math.PI / 2);
    internal static float EaseInOutSine(float t) => (float)(-(Math.Cos(Math.PI * t) - 1) / 2);
    internal static float EaseOutQuint(float t) => 1f - (float)Math.Pow(1 - t, 5);
    internal static float EaseInExpo(float t) => t <= 0f ? 0f : (float)Math.Pow(2, 10 * t - 10);
    internal static float EaseOutExpo(float t) => t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);

    internal static float EaseOutBounce(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1f / d) return n * t * t;
        if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
        t -= 2.625f / d;
        return n * t * t + 0.984375f;
    }
}
