using UnityEngine;

/// <summary>
/// Fenlelix_ qingwa animator.
/// 青蛙动画控制,在某一帧隐藏青蛙,造成跳跃效果,Animator模式强制勾选了loop导致,平滑
/// </summary>
public class fenlelix_QingwaAnimator : MonoBehaviour
{

    /// <summary>
    /// The _qingwa.
    /// 青蛙对象.
    /// </summary>
    private GameObject _qingwa;

    // Use this for initialization
    void Start()
    {
        // The child must be named lddw_qingwa. Show and hide switch its active state to give the
        // jump effect.
        _qingwa = transform.FindChild("lddw_qingwa").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// 显示青蛙.
    /// </summary>
    public void qingwaShow()
    {
        if (_qingwa)
        {
            _qingwa.SetActive(true);
        }
    }

    /// <summary>
    /// 隐藏青蛙.
    /// </summary>
    public void qingwaHide()
    {
        _qingwa.SetActive(false);
    }
}
