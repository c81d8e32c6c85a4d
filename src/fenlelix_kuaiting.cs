using UnityEngine;

/// <summary>
/// Fenlelix_kuaiting animator.
/// 快艇识别场景中,由于模型变换的距离比较远导致模型移动过来,等待时间过程
/// 因此给位移速度加快
/// </summary>
public class fenlelix_kuaiting : MonoBehaviour
{

    private fenlelix_move _move;

    // Use this for initialization
    void Start()
    {
        // Takes the first fenlelix_move in the scene, not necessarily one on this object.
        _move = FindObjectOfType<fenlelix_move>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Speeds the up.
    /// </summary>
    public void speedUp()
    {
        // speedUp and speedRestore must be called in pairs, e.g. 2 becomes 20, then 2 again. Two
        // speedUps give 200.
        _move.m_SpeedU *= 10;
    }

    /// <summary>
    /// Speeds the restore.
    /// </summary>
    public void speedRestore()
    {
        _move.m_SpeedU /= 10;
    }
}
