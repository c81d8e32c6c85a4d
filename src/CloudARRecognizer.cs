using System.Collections.Generic;
using UnityEngine;
using EasyAR;

/// <summary>
/// Makes a page target for each page the cloud recognizer recognises: a CloudAREasyImageTargetBehaviour
/// named after the page, set up with its target and bound to the scene's tracker, which then reports the
/// page found and lost.
/// </summary>
public class CloudARRecognizer : MonoBehaviour
{
    private HashSet<string> _pages = new HashSet<string>();

    void Start()
    {
        FindObjectOfType<CloudRecognizerBehaviour>().TargetRecognized += OnTargetRecognized;
    }

    void OnTargetRecognized(CloudRecognizerBaseBehaviour recognizer, ImageTarget target)
    {
        if (!_pages.Add(target.Name))
        {
            return;
        }
        CloudAREasyImageTargetBehaviour page = new GameObject(target.Name).AddComponent<CloudAREasyImageTargetBehaviour>();
        page.SetupWithTarget(target);
        page.Bind(FindObjectOfType<ImageTrackerBaseBehaviour>());
    }
}
