using System;
using UnityEngine;

/// <summary>
/// TUTULE动物动画播放脚本 .
/// </summary>
public class fenlelix_playSound : MonoBehaviour
{
    
    /// <summary>
    /// TUTULE场景逻辑脚本.
    /// </summary>
    private FenlelixMainScenesLogic _MainScenesLogic;

    // Use this for initialization
    void Start()
    {
        _MainScenesLogic = FindObjectOfType<FenlelixMainScenesLogic>();
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// 根据名称播放动作声音.
    /// 
    /// </summary>
    /// <param name="modelnName">模型Name</param>
    public void playSoundByName(string modelnName)
    {
        // The name needs an underscore. For example, "kuaiting_run" splits into two parts, while a
        // name with no underscore plays nothing.
        string[] array = modelnName.Split('_');
        if (array.Length >= 2)
        {
            string animalType = FenlelixNameUtils.getAnimalType(array[0]);

            // Uses the whole model name, e.g. "kuaiting_run" gives "fenlelix_kuaiting_run".
            string path = "fenlelix_" + modelnName;

            if (_MainScenesLogic != null && _MainScenesLogic._audioAnimator!=null)
            {
                FenlelixNameUtils.playAnimatorSound(_MainScenesLogic._audioAnimator, path, false, false);
            }

        }

    }
}
