// Stand-in for NGUI (the UI plug-in): NGUITools, its helpers for children, layers, parents and sounds.
using UnityEngine;

public static class NGUITools
{
    /// <summary>A copy of the prefab under the parent, with a reset local transform and the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>Sets the layer of the object and all its children.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null) return;
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
    }

    /// <summary>The first T on the object or above it. Only components already there count.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T[] found = t.gameObject.GetComponents<T>();
            if (found.Length > 0) return found[0];
        }
        return null;
    }

    /// <summary>Tells the widgets below that their parent changed. The stand-in's widgets look their panel up each time, so nothing is cached to reset.</summary>
    public static void MarkParentAsChanged(GameObject go) { }

    /// <summary>A random integer from min to max, both included.</summary>
    public static int RandomRange(int min, int max)
    {
        if (min == max) return min;
        return Random.Range(min, max + 1);
    }

    /// <summary>Plays the clip once on the listener's object (the camera's when there is no listener).</summary>
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
    {
        if (clip == null || volume <= 0.01f) return null;
        AudioListener listener = Object.FindObjectOfType<AudioListener>();
        GameObject host = listener != null ? listener.gameObject : null;
        if (host == null)
        {
            Camera cam = Camera.main;
            if (cam == null) cam = Object.FindObjectOfType<Camera>();
            if (cam == null) return null;
            host = cam.gameObject;
        }
        AudioSource[] sources = host.GetComponents<AudioSource>();
        AudioSource source = sources.Length > 0 ? sources[0] : host.AddComponent<AudioSource>();
        source.pitch = pitch;
        source.PlayOneShot(clip, volume);
        return source;
    }

    /// <summary>Whether the component sits on a blank placeholder object (missing art), which grows what code asks of it.</summary>
    internal static bool IsPlaceholder(Component c)
    {
        return c != null && c.gameObject != null && c.gameObject.placeholder;
    }
}
