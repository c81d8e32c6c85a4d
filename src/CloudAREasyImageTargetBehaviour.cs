using UnityEngine;
using EasyAR;

/// <summary>
/// Image target of a cloud-recognised page: tells CloudARLogic through the Messenger when the page
/// is found or lost.
/// </summary>
public class CloudAREasyImageTargetBehaviour : ImageTargetBehaviour
{
    protected override void Awake()
    {
        base.Awake();
        TargetFound += OnTargetFound;
        TargetLost += OnTargetLost;
    }

    void OnTargetFound(ImageTargetBaseBehaviour behaviour)
    {
        // CloudARColoring3D places the page corners from this target.
        CloudARLogic._easyImageTarget = this;
        Messenger.Broadcast<GameObject>(DefineMessageID.FoundModel.ToString(), gameObject);
    }

    void OnTargetLost(ImageTargetBaseBehaviour behaviour)
    {
        Messenger.Broadcast<GameObject>(DefineMessageID.LostModel.ToString(), gameObject);
    }
}
