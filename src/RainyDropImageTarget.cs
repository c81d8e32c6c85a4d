/*
 * An image target that reports recognised pages and counts loaded targets for the loading panel.
 * Start subscribes to EasyAR's target events. A found target passes its name to
 * StartRainDrop.Instance.Found, and OnDestroy unbinds the target from its tracker.
 */
using UnityEngine;
using EasyAR;

public class RainyDropImageTarget : ImageTargetBehaviour
{
    private UITexture _borderTexture;
    private RainDropGameMainUI _gameMainUi;
    void Start()
    {

        TargetFound += OnTargetFound;
        TargetLost += OnTargetLost;
        TargetLoad += OnTargetLoad;
        TargetUnload += OnTargetUnload;
        _gameMainUi = FindObjectOfType<RainDropGameMainUI>();


    }

    private void OnTargetFound(ImageTargetBaseBehaviour target)
    {
        StartRainDrop.Instance.Found(Target.Name);
    }

    private void OnTargetLost(ImageTargetBaseBehaviour target)
    {
    }

    private void OnTargetLoad(ImageTargetBaseBehaviour target, ImageTrackerBaseBehaviour tracker, bool status)
    {
       
        // The percentage uses CurrNum before the increment, with integer division. With TotalNum
        // 4, the loads show 0, 25, 50 and 75, and tracking restarts after the fourth.
        UILoadingPanel.OnInstance().OnShowToPer(RainyDropGameManager.Inst.CurrNum++*100 / RainyDropGameManager.Inst.TotalNum);
        tracker.StopTrack();
        if (RainyDropGameManager.Inst.CurrNum >= RainyDropGameManager.Inst.TotalNum)
        {
            UILoadingPanel.OnInstance().OnHide();
            tracker.StartTrack();
        }
      
    }

    private void OnTargetUnload(ImageTargetBaseBehaviour target, ImageTrackerBaseBehaviour tracker, bool status)
    {
    }

    private void OnDestroy()
    {
        Bind(null);
    }
}
