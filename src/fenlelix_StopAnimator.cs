using UnityEngine;

/// <summary>
/// 控制识别场景动物动画停止,(花盆模式是跳跃动画)
/// </summary>
public class fenlelix_StopAnimator : MonoBehaviour
{

    /// <summary>
    /// The _animator.
    /// </summary>
    private Animator _animator;

    // Use this for initialization
    void Start()
    {
        _animator = transform.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 停止动画.
    /// </summary>
    public void stopAnimator()
    {
        // 0 is the stop value. The Animator controller needs an int parameter named actId.
        _animator.SetInteger("actId", 0);
    }
}
