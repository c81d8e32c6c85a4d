/*
 * Swaps between two objects assigned in the Inspector. Passing the name of one hides it and shows
 * the other; for example, "yibaiyuan" shows _jinyuanbao and hides _yibaiyuan. Any other name
 * changes nothing.
 */
using UnityEngine;

/// <summary>
/// Yibaiyuan.
/// 一百元识别面额,wanyiwan那里覆盖colorpool的中不用的那些Tag,取出，更换成需要的.
/// </summary>
public class yibaiyuan : MonoBehaviour
{

    public GameObject _yibaiyuan;

    public GameObject _jinyuanbao;

    /// <summary>
    /// 切换显示的对象.
    /// </summary>
    /// <param name="name">Name.</param>
    public void OnSwitchGame(string name)
    {
        switch (name)
        {
            case "yibaiyuan":
                _jinyuanbao.SetActive(true);
                _yibaiyuan.SetActive(false);
                break;
            case "jinyuanbao":
                _yibaiyuan.SetActive(true);
                _jinyuanbao.SetActive(false);
                break;
        }
    }

}
