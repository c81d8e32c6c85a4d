using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Common coroutines and helpers of the panels.
/// </summary>
public class ComUtil
{
    public delegate void LoadingFinishDownload(WWW www);

    /// <summary>
    /// Loads a URL and hands the finished request to the callback before the coroutine ends;
    /// FenlelixGameManager.DownLoad does the work.
    /// </summary>
    public static IEnumerator LoadResoures(string url, LoadingFinishDownload finish)
    {
        return FenlelixGameManager.DownLoad(url, finish == null ? null : new FenlelixGameManager.HandleFinishDownload(finish));
    }

    /// <summary>
    /// Collects the descendants of root (at any depth) whose name is in names.
    /// </summary>
    public static void GetTransformInChild(List<string> names, Transform root, ref List<Transform> found)
    {
        foreach (Transform child in root)
        {
            if (names.Contains(child.name))
            {
                found.Add(child);
            }
            GetTransformInChild(names, child, ref found);
        }
    }

    /// <summary>
    /// An 11-digit phone number shown with its middle four digits hidden.
    /// </summary>
    public static string OnModfiyTelePhone(string phone)
    {
        if (phone == null || phone.Length != 11)
        {
            return phone;
        }
        return phone.Substring(0, 3) + "****" + phone.Substring(7);
    }

    /// <summary>
    /// The pet's hunger: each full hour since the last meal (Constance.RECORDEATTIME, a time of day)
    /// eats one food from Constance.RECORD_EAT_COUNT ("reduce"); a pet with nothing eaten asks for
    /// food ("playAnimalEat"); one that ate within ten minutes still has food on its lips ("chunyin").
    /// </summary>
    public static void OnCompareEatTime(Action<string> callBack)
    {
        DateTime lastMeal;
        if (!DateTime.TryParse(Util.GetString(Constance.RECORDEATTIME), out lastMeal))
        {
            return;
        }
        TimeSpan since = DateTime.Now.TimeOfDay - lastMeal.TimeOfDay;
        if (since < TimeSpan.Zero)
        {
            since += TimeSpan.FromDays(1);
        }
        int hours = (int)since.TotalHours;
        int count = Util.GetInt(Constance.RECORD_EAT_COUNT);
        if (hours > 0 && count > 0)
        {
            Util.SetInt(Constance.RECORD_EAT_COUNT, Math.Max(0, count - hours));
            Util.SetString(Constance.RECORDEATTIME, lastMeal.AddHours(hours).ToLongTimeString());
            callBack("reduce");
        }
        if (Util.GetInt(Constance.RECORD_EAT_COUNT) <= 0)
        {
            callBack("playAnimalEat");
        }
        else if (since < TimeSpan.FromMinutes(10))
        {
            callBack("chunyin");
        }
    }

    /// <summary>
    /// Anchors one side ("left", "right", "bottom", "top") of the widget to a side (or "center") of
    /// the target, offset by the given pixels.
    /// </summary>
    public static void changeAnchor(Transform widget, Transform target, string side, string targetSide, int offset)
    {
        UIRect rect = widget.GetComponent<UIRect>();
        float relative = targetSide == "right" || targetSide == "top" ? 1f : targetSide == "center" ? 0.5f : 0f;
        UIRect.AnchorPoint anchor = side == "left" ? rect.leftAnchor : side == "right" ? rect.rightAnchor : side == "bottom" ? rect.bottomAnchor : rect.topAnchor;
        anchor.Set(target, relative, offset);
    }
}
