// Stand-in for iTween (the tweening plug-in): iTween, a tween component on the target GameObject driven by the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each call adds an iTween component to the target. After "delay" seconds it takes its start value
/// from the target, then eases to the end over "time" seconds (or at "speed" units a second) with
/// Time.deltaTime; at the end it sends "oncomplete" (with "oncompleteparams") to "oncompletetarget"
/// or the target, and removes itself. Loops ("looptype" loop or pingPong) never end. Keys are read
/// whatever their case. A tween of the same kind that begins on the same object stops the older one.
/// Defaults: time 1, delay 0, easetype easeOutExpo, looptype none, islocal false.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeInQuad, easeInExpo, easeOutExpo, easeInBack, easeOutBack, easeInBounce, easeOutBounce, easeOutElastic }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, MoveFrom, Scale, Rotate, PunchPosition, PunchScale, Value }

    Kind kind;
    Dictionary<string, object> args;
    float time, delay, waited, elapsed;
    EaseType ease;
    LoopType loop;
    bool local, begun, stopped, forward = true;
    Vector3 from, to;
    Vector3[] path;
    float fromValue, toValue;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        // An odd last item is dropped without notice. iTween logs an error and returns null when
        // the count is odd.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, Kind.MoveFrom, args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, Kind.PunchScale, args); }
    public static void PunchPosition(GameObject target, Vector3 amount, float time) { Launch(target, Kind.PunchPosition, Hash("amount", amount, "time", time)); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }

    /// <summary>Stops every tween on the target where it is, without callbacks.</summary>
    public static void Stop(GameObject target)
    {
        if (target == null) return;
        foreach (iTween t in target.GetComponents<iTween>()) t.Halt(false);
    }

    static void Launch(GameObject target, Kind kind, Hashtable table)
    {
        if (target == null) return;
        var args = new Dictionary<string, object>();
        foreach (DictionaryEntry e in table) args[e.Key.ToString().ToLowerInvariant()] = e.Value;
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = tween.Number("time", 1f);
        tween.delay = tween.Number("delay", 0f);
        // Only an EaseType or LoopType value is taken; a name given as a string, such as "linear",
        // falls back to the default. iTween also accepts these keys as strings.
        tween.ease = args.TryGetValue("easetype", out object e2) && e2 is EaseType et ? et : EaseType.easeOutExpo;
        tween.loop = args.TryGetValue("looptype", out object l) && l is LoopType lt ? lt : LoopType.none;
        tween.local = args.TryGetValue("islocal", out object b) && b is bool isLocal && isLocal;
    }

    void Update()
    {
        if (args == null || stopped) return;
        float dt = Time.deltaTime;
        if (!begun)
        {
            waited += dt;
            if (waited < delay) return;
            Begin();
        }
        elapsed += dt;
        if (elapsed < time)
        {
            float p = elapsed / time;
            Apply(forward ? p : 1f - p);
            return;
        }
        if (loop == LoopType.none || time <= 0f)
        {
            Apply(1f);
            Halt(true);
            return;
        }
        elapsed %= time;
        if (loop == LoopType.pingPong) forward = !forward;
        Apply(forward ? elapsed / time : 1f - elapsed / time);
    }

    void Begin()
    {
        begun = true;
        foreach (iTween other in GetComponents<iTween>())
            if (other != this && other.begun && !other.stopped && Same(other.kind, kind)) other.Halt(false, true);

        Transform t = transform;
        switch (kind)
        {
            case Kind.Move:
            case Kind.MoveFrom:
                Vector3 here = local ? t.localPosition : t.position;
                Vector3 there = Target("position", here, p => local ? p.localPosition : p.position);
                if (kind == Kind.MoveFrom) { from = there; to = here; }
                else { from = here; to = there; }
                // Other MoveTo keys that iTween honours, such as "orienttopath" and "looktarget",
                // are not read here.
                if (args.TryGetValue("path", out object nodes) && nodes is Vector3[] points && points.Length > 0)
                {
                    path = new Vector3[points.Length + 1];
                    path[0] = here;
                    Array.Copy(points, 0, path, 1, points.Length);
                }
                if (args.ContainsKey("speed"))
                {
                    float speed = Number("speed", 1f);
                    time = speed > 0 ? Length() / speed : 0f;
                }
                break;
            case Kind.Scale:
                from = t.localScale;
                to = Target("scale", from, p => p.localScale);
                break;
            case Kind.Rotate:
                from = local ? t.localEulerAngles : t.eulerAngles;
                to = Target("rotation", from, p => local ? p.localEulerAngles : p.eulerAngles);
                break;
            case Kind.PunchPosition:
                from = local ? t.localPosition : t.position;
                to = Target("amount", Vector3.zero, null);
                break;
            case Kind.PunchScale:
                from = t.localScale;
                to = Target("amount", Vector3.zero, null);
                break;
            case Kind.Value:
                fromValue = Number("from", 0f);
                toValue = Number("to", 0f);
                break;
        }
    }

    static bool Same(Kind a, Kind b)
    {
        if (a == Kind.MoveFrom) a = Kind.Move;
        if (b == Kind.MoveFrom) b = Kind.Move;
        return a == b;
    }

    /// <summary>The end value: the key's Vector3 or Transform, else "x"/"y"/"z" over the current value.</summary>
    Vector3 Target(string key, Vector3 current, Func<Transform, Vector3> ofTransform)
    {
        if (args.TryGetValue(key, out object v))
        {
            if (v is Vector3 v3) return v3;
            if (v is Vector2 v2) return new Vector3(v2.x, v2.y, current.z);
            if (v is Transform tr && ofTransform != null) return ofTransform(tr);
        }
        Vector3 r = current;
        if (args.ContainsKey("x")) r.x = Number("x", r.x);
        if (args.ContainsKey("y")) r.y = Number("y", r.y);
        if (args.ContainsKey("z")) r.z = Number("z", r.z);
        return r;
    }

    float Number(string key, float fallback)
    {
        if (!args.TryGetValue(key, out object v) || v == null) return fallback;
        try { return Convert.ToSingle(v); } catch (Exception) { return fallback; }
    }

    float Length()
    {
        if (path == null) return Vector3.Distance(from, to);
        float length = 0f;
        for (int i = 1; i < path.Length; i++) length += Vector3.Distance(path[i - 1], path[i]);
        return length;
    }

    void Apply(float p)
    {
        Transform t = transform;
        float e = Ease(ease, p);
        switch (kind)
        {
            case Kind.Move:
            case Kind.MoveFrom:
                // With a path, the object runs along straight pieces between the nodes. iTween
                // moves it along a smooth curve through them.
                Vector3 pos = path != null ? OnPath(e) : Vector3.LerpUnclamped(from, to, e);
                if (local) t.localPosition = pos; else t.position = pos;
                break;
            case Kind.Scale:
                t.localScale = Vector3.LerpUnclamped(from, to, e);
                break;
            case Kind.Rotate:
                Vector3 angles = Vector3.LerpUnclamped(from, to, e);
                if (local) t.localEulerAngles = angles; else t.eulerAngles = angles;
                break;
            case Kind.PunchPosition:
                if (local) t.localPosition = from + to * Punch(p); else t.position = from + to * Punch(p);
                break;
            case Kind.PunchScale:
                t.localScale = from + to * Punch(p);
                break;
            case Kind.Value:
                float value = Mathf.LerpUnclamped(fromValue, toValue, e);
                // Only a Value tween sends "onupdate". iTween calls onupdate on every frame of
                // every kind of tween, so Move, Scale, Rotate and punch tweens here never call it.
                if (args.TryGetValue("onupdate", out object name) && name is string method)
                    Receiver("onupdatetarget").SendMessage(method, value);
                break;
        }
    }

    /// <summary>The point at a share of the path's length, along straight pieces.</summary>
    Vector3 OnPath(float share)
    {
        float left = Mathf.Clamp01(share) * Length();
        for (int i = 1; i < path.Length; i++)
        {
            float piece = Vector3.Distance(path[i - 1], path[i]);
            if (left <= piece && piece > 0) return Vector3.Lerp(path[i - 1], path[i], left / piece);
            left -= piece;
        }
        return path[path.Length - 1];
    }

    /// <summary>A shake that dies away: 0 at the start and at the end.</summary>
    static float Punch(float p)
    {
        if (p <= 0f || p >= 1f) return 0f;
        return Mathf.Sin(p * Mathf.PI * 6f) * (1f - p);
    }

    GameObject Receiver(string key)
    {
        return args.TryGetValue(key, out object o) && o is GameObject g && g != null ? g : gameObject;
    }

    /// <summary>Ends the tween; at its natural end the oncomplete message is sent. A punch cut short goes back to its start.</summary>
    void Halt(bool completed, bool restorePunch = false)
    {
        if (stopped) return;
        stopped = true;
        if (restorePunch && (kind == Kind.PunchPosition || kind == Kind.PunchScale)) Apply(0f);
        Destroy(this);
        if (completed && args.TryGetValue("oncomplete", out object name) && name is string method)
        {
            GameObject receiver = Receiver("oncompletetarget");
            if (args.TryGetValue("oncompleteparams", out object param) && param != null) receiver.SendMessage(method, param);
            else receiver.SendMessage(method);
        }
    }

    static float Ease(EaseType type, float t)
    {
        const float s = 1.70158f;
        switch (type)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
            case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
            case EaseType.easeOutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
            case EaseType.easeInBounce: return 1f - Bounce(1f - t);
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeOutElastic:
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * (2f * Mathf.PI) / 0.3f) + 1f;
            case EaseType.spring:
                return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
            default: return t;
        }
    }

    static float Bounce(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }
}
