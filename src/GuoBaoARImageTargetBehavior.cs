/*
 * Connects an EasyAR image target's tracking events to the game. On a found target, it stores the
 * target name in GuoBaoGameManager._foundTargetName and passes the name and this transform to
 * GuoBaoARGameLogic. On a lost target, it reports the name through OnTargerLost. The load and
 * unload handlers do nothing.
 */
using EasyAR;
using UnityEngine;

public class GuoBaoARImageTargetBehavior : ImageTargetBehaviour
{
    private GuoBaoARGameLogic _gameLogic;
    private AugmenterBehaviour _augmenter;

    private Transform _videoParent;

    void Start()
    {
        TargetFound += OnTargetFound;
        TargetLost += OnTargetLost;
        TargetLoad += OnTargetLoad;
        TargetUnload += OnTargetUnload;
        // The game logic is looked up once here, and both tracking handlers call into it.
        _gameLogic = (GuoBaoARGameLogic)FindObjectOfType(typeof(GuoBaoARGameLogic));
        _augmenter = FindObjectOfType(typeof(AugmenterBehaviour)) as AugmenterBehaviour;
    }
    //扫描到卡片

    void OnTargetFound(ImageTargetBaseBehaviour target)
    {
        UnityEngine.Debug.Log("扫描到：" + target.Name);

        GuoBaoGameManager._foundTargetName = target.Name;

        // This target's transform is passed along with the name.
        _gameLogic.OnTargetFound(target.Name, transform);
    }

    //扫描丢失
    void OnTargetLost(ImageTargetBaseBehaviour target)
    {
        _gameLogic.OnTargerLost(target.Name);
    }

    void OnTargetLoad(ImageTargetBaseBehaviour target, ImageTrackerBaseBehaviour tracker, bool status)
    {

    }

    void OnTargetUnload(ImageTargetBaseBehaviour target, ImageTrackerBaseBehaviour tracker, bool status)
    {

    }
}
