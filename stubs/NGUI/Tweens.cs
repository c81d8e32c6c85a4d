// Stand-in for NGUI (the UI plug-in): its tweens UITweener, TweenPosition, TweenScale, TweenRotation, TweenAlpha.
// They advance in Update by Time.deltaTime over the frame loop; a Once tween that ends disables itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    /// <summary>
    /// Kept and copied between tweens; the stand-in's tweens run linearly.
    /// </summary>
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted;
    float mStartTime;
    float mFactor;
    int mDirection = 1;

    void Update()
    {
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = Time.time + delay;
        }
        if (Time.time < mStartTime) return;

        mFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mDirection;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
            else if (mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mDirection = -1; }
            else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mDirection = 1; }
        }

        if (style == Style.Once && (duration <= 0f || (mDirection > 0 ? mFactor >= 1f : mFactor <= 0f)))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            Finished();
        }
        else Sample(mFactor, false);
    }

    /// <summary>Runs onFinished. Handlers added while it runs are kept for the next end, not run now.</summary>
    void Finished()
    {
        List<EventDelegate> running = onFinished;
        onFinished = new List<EventDelegate>();
        EventDelegate.Execute(running);
        foreach (EventDelegate added in onFinished) if (!running.Contains(added)) running.Add(added);
        onFinished = running;
    }

    void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        mDirection = forward ? 1 : -1;
        enabled = true;
    }

    /// <summary>Back to the start of the current direction; the delay counts again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0 ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>The object's tween of type T (added if missing), set to run once forward from its start.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mDirection = 1;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }

    /// <summary>A zero-length tween jumps to its end at once.</summary>
    protected static T Finish<T>(T comp) where T : UITweener
    {
        if (comp.duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        return Finish(comp);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        return Finish(comp);
    }
}

/// <summary>Turns the object's local rotation between two sets of Euler angles (so a turn of -3600 spins ten times).</summary>
public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Quaternion.Euler(new Vector3(
            Mathf.LerpUnclamped(from.x, to.x, factor),
            Mathf.LerpUnclamped(from.y, to.y, factor),
            Mathf.LerpUnclamped(from.z, to.z, factor)));
    }
}

/// <summary>Fades the alpha of the widget or panel on the object (or the first one below it).</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect mRect;

    public float value
    {
        get { UIRect r = Rect(); return r != null ? r.alpha : 1f; }
        set { UIRect r = Rect(); if (r != null) r.alpha = value; }
    }

    UIRect Rect()
    {
        if (mRect == null) mRect = FindRect(transform);
        return mRect;
    }

    static UIRect FindRect(Transform t)
    {
        UIRect[] here = t.gameObject.GetComponents<UIRect>();
        if (here.Length > 0) return here[0];
        for (int i = 0; i < t.childCount; i++)
        {
            UIRect r = FindRect(t.GetChild(i));
            if (r != null) return r;
        }
        return null;
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.LerpUnclamped(from, to, factor); }
}
