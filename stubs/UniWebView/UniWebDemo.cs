// Stand-in for UniWebView's demo script UniWebDemo: the web view is not rebuilt; the alert it would show is logged.
using UnityEngine;

public class UniWebDemo : MonoBehaviour
{
    public void ShowAlertInWebview(float time, bool first)
    {
        Debug.Log("UniWebDemo alert: time " + time + (first ? " (first hit)" : ""));
    }
}
