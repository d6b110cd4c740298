// Stand-in for the LeanTween tweening library: only the calls that src/ makes. Tweens really move
// their values frame by frame (EngineLoop.Frame advances them) from where they stand when made, but
// every ease is linear.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { easeOutElastic, easeInOutSine }

public class LTDescr
{
    internal GameObject target;
    internal float time, delay, passed;
    internal int loops;
    internal bool ignoreTimeScale;
    /// <summary>Sets the value at a point from 0 (the start) to 1 (the end).</summary>
    internal Action<float> apply;
    internal Action onComplete;
    internal Action<Color> onUpdate;

    public LTDescr setIgnoreTimeScale(bool ignoreTimeScale) { this.ignoreTimeScale = ignoreTimeScale; return this; }
    /// <summary>
    /// The ease argument is dropped and never stored, so easeOutElastic gives no overshoot here,
    /// while LeanTween shapes the progress by the chosen curve.
    /// </summary>
    public LTDescr setEase(LeanTweenType ease) => this;
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setOnUpdate(Action<Color> onUpdate) { this.onUpdate = onUpdate; return this; }
    /// <summary>There and back, loops times, then onComplete.</summary>
    public LTDescr setLoopPingPong(int loops) { this.loops = loops; return this; }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr move(RectTransform rectTransform, Vector3 to, float time) =>
        Add(rectTransform.gameObject, time, Lerp(rectTransform.anchoredPosition, to, t => rectTransform.anchoredPosition = t));

    public static LTDescr scale(RectTransform rectTransform, Vector3 to, float time) => scale(rectTransform.gameObject, to, time);

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) =>
        Add(gameObject, time, Lerp(gameObject.transform.localScale, to, t => gameObject.transform.localScale = t));

    public static LTDescr rotateAround(RectTransform rectTransform, Vector3 axis, float degrees, float time) =>
        Add(rectTransform.gameObject, time, Lerp(rectTransform.localRotation.eulerAngles,
            rectTransform.localRotation.eulerAngles + axis * degrees, t => rectTransform.localRotation = Quaternion.Euler(t)));

    /// <summary>Tweens the color of the Image on that transform.</summary>
    public static LTDescr color(RectTransform rectTransform, Color to, float time)
    {
        Image image = rectTransform.GetComponent<Image>();
        return Add(rectTransform.gameObject, time, Lerp(image.color, to, t => image.color = t));
    }

    public static LTDescr value(GameObject gameObject, Color from, Color to, float time)
    {
        LTDescr tween = null;
        return tween = Add(gameObject, time, Lerp(from, to, t => tween.onUpdate?.Invoke(t)));
    }

    public static LTDescr delayedCall(float delayTime, Action callback) =>
        Add(null, delayTime, t => { }).setOnComplete(callback);

    public static void cancel(GameObject gameObject) => tweens.RemoveAll(tween => ReferenceEquals(tween.target, gameObject));

    static LTDescr Add(GameObject target, float time, Action<float> apply)
    {
        LTDescr tween = new LTDescr { target = target, time = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    static Action<float> Lerp(Vector3 from, Vector3 to, Action<Vector3> set) => t => set(from + (to - from) * t);

    static Action<float> Lerp(Color from, Color to, Action<Color> set) => t => set(new Color(
        from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t));

    /// <summary>One frame: a tween that ignores time scale runs on unscaled time; a destroyed target ends it.</summary>
    internal static void Update(float unscaledDeltaTime, float deltaTime)
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (!tweens.Contains(tween))
                continue;
            if (tween.target is not null && tween.target == null)
            {
                tweens.Remove(tween);
                continue;
            }
            float step = tween.ignoreTimeScale ? unscaledDeltaTime : deltaTime;
            if (tween.delay > 0)
            {
                tween.delay -= step;
                if (tween.delay > 0)
                    continue;
                step = -tween.delay;
            }
            tween.passed += step;
            float total = tween.time * (tween.loops > 0 ? 2 * tween.loops : 1);
            float progress = tween.time > 0 ? Math.Min(tween.passed, total) / tween.time : 1;
            float phase = progress % 2;
            tween.apply(phase > 1 ? 2 - phase : phase);
            if (tween.passed >= total)
            {
                tweens.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }
}
