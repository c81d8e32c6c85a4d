/*
 * Routes messages by name to typed listeners. AddListener folds a handler into the one multicast
 * delegate stored under that name, and RemoveListener takes it out again, dropping the name once
 * nothing is left. Broadcast casts the stored delegate to the Callback shape of its own arguments
 * and calls it. The first AddListener creates a helper object that survives scene loads and clears
 * the whole table on each level load, so every scene's scripts must add their listeners again
 * after loading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);

/// <summary>
/// Sends named messages to the listeners added for them; a message with no listener goes nowhere.
/// The listeners are dropped when a level loads, since their objects go with the old scene.
/// </summary>
public static class Messenger
{
    /// <summary>
    /// One combined delegate per message name. All listeners under one name must share a signature,
    /// since Delegate.Combine throws ArgumentException when the delegate types differ.
    /// </summary>
    static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
    static MessengerHelper helper;

    public static void Cleanup()
    {
        eventTable.Clear();
    }

    static void Add(string eventType, Delegate handler)
    {
        // The helper is made lazily on the first listener, and DontDestroyOnLoad keeps it alive
        // through scene changes so its level-load message can clear the table.
        if (helper == null)
        {
            GameObject go = new GameObject("MessengerHelper");
            UnityEngine.Object.DontDestroyOnLoad(go);
            helper = go.AddComponent<MessengerHelper>();
        }
        Delegate d;
        eventTable.TryGetValue(eventType, out d);
        // With no entry yet, d is null and Combine returns the handler itself. Adding the same
        // handler twice makes it run twice per broadcast.
        eventTable[eventType] = Delegate.Combine(d, handler);
    }

    static void Remove(string eventType, Delegate handler)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            // Delegate.Remove takes out the last matching occurrence and returns null once nothing
            // is left, so the name is removed instead of kept with a null value.
            d = Delegate.Remove(d, handler);
            if (d == null)
            {
                eventTable.Remove(eventType);
            }
            else
            {
                eventTable[eventType] = d;
            }
        }
    }

    static Delegate Listeners(string eventType)
    {
        Delegate d;
        eventTable.TryGetValue(eventType, out d);
        return d;
    }

    public static void AddListener(string eventType, Callback handler) { Add(eventType, handler); }
    public static void AddListener<T>(string eventType, Callback<T> handler) { Add(eventType, handler); }
    public static void AddListener<T, U>(string eventType, Callback<T, U> handler) { Add(eventType, handler); }

    public static void RemoveListener(string eventType, Callback handler) { Remove(eventType, handler); }
    public static void RemoveListener<T>(string eventType, Callback<T> handler) { Remove(eventType, handler); }
    public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler) { Remove(eventType, handler); }

    public static void Broadcast(string eventType)
    {
        // The as-cast yields null when the stored delegate has another signature. For example,
        // Broadcast<GameObject> on a name whose listeners are plain Callback calls nothing, with
        // no error.
        Callback callback = Listeners(eventType) as Callback;
        if (callback != null)
        {
            callback();
        }
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        Callback<T> callback = Listeners(eventType) as Callback<T>;
        if (callback != null)
        {
            callback(arg1);
        }
    }

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        Callback<T, U> callback = Listeners(eventType) as Callback<T, U>;
        if (callback != null)
        {
            callback(arg1, arg2);
        }
    }
}

/// <summary>
/// Lives across scenes and tells the Messenger that a level was loaded.
/// </summary>
public class MessengerHelper : MonoBehaviour
{
    /// <summary>
    /// Unity sends this to every live object after a level loads; only this helper survives the
    /// load, so the cleanup runs once per load.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        Messenger.Cleanup();
    }
}
