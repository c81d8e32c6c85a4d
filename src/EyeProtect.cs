/*
 * A singleton, created on first request, that adds up run time in LateUpdate. After fifteen
 * minutes it loads the eye-protection tip panel. getInstance builds a host GameObject on its first
 * call, and pausing the app resets the timer.
 */
using UnityEngine;

public class EyeProtect : MonoBehaviour
{

    static float _AppRunTime;
    GameObject _tip;
    private EyeProtect() { }
    static EyeProtect _manager = null;
    public static EyeProtect getInstance()
    {
        if (_manager == null)
        {
            GameObject go = new GameObject();
            go.name = "EyeProtect";
            go.AddComponent<EyeProtect>();
            _manager = go.GetComponent<EyeProtect>();
        }
        return _manager;
    }

    void LateUpdate()
    {
        _AppRunTime += Time.deltaTime;
        // 15 * 60 is 900 seconds. The counter resets each time it passes that, but the tip loads
        // only while _tip is null.
        if (_AppRunTime > 15 * 60)
        {
            _AppRunTime = 0; if (_tip == null)
            {
                _tip = UIManager.getInstance().loadTips("common/" + UIPanelName.EYESPROTECTPANEL);
                // When the UI camera sits at x = 800, the tip is placed at the same x.
                if (UICamera.mainCamera.transform.localPosition.x == 800)
                {
                    _tip.transform.localPosition = new Vector3(800f, 0, 0);
                }
            }
        }
    }


    void OnApplicationPause(bool pause) 
    {
        if (pause)
        {
            _AppRunTime = 0;
        }
        
    }
}
