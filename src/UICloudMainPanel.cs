using UnityEngine;

/// <summary>
/// Main panel of the CloudAR scene; SceneMgr loads its prefab, puts it under "UI Root" and adds
/// this script.
/// </summary>
public class UICloudMainPanel : SingletonMonoBase<UICloudMainPanel>
{
}
