// Stand-in for NGUI (the UI plug-in): its controls UIButton, UIToggle, UIProgressBar, UISlider, UIInput, UIPlaySound.
// Buttons run their onClick list on OnClick, toggles flip, bars and inputs keep their value, UIPlaySound plays on a click.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>A button is enabled while the component and its collider (if any) are.</summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = FirstCollider();
            return col == null || col.enabled;
        }
        set
        {
            Collider col = FirstCollider();
            if (col != null) col.enabled = value;
            else enabled = value;
        }
    }

    Collider FirstCollider()
    {
        Collider[] cols = GetComponents<Collider>();
        return cols.Length > 0 ? cols[0] : null;
    }

    protected virtual void OnClick()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}

public class UIToggle : MonoBehaviour
{
    /// <summary>Whether the toggle is checked; a click flips it.</summary>
    public bool value;

    void OnClick()
    {
        if (enabled) value = !value;
    }
}

public class UIProgressBar : MonoBehaviour
{
    protected float mValue = 1f;

    /// <summary>The bar's value, kept between 0 and 1.</summary>
    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }

public class UIInput : MonoBehaviour
{
    /// <summary>The label that shows the text.</summary>
    public UILabel label;
    protected string mValue = "";

    /// <summary>The typed text; setting it shows it on the label.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? "";
            if (label != null) label.text = mValue;
        }
    }
}

/// <summary>Plays its clip when its object is clicked.</summary>
public class UIPlaySound : MonoBehaviour
{
    public AudioClip audioClip;
    public float volume = 1f;
    public float pitch = 1f;

    void OnClick()
    {
        if (enabled) NGUITools.PlaySound(audioClip, volume, pitch);
    }
}
