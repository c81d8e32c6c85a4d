using EasyAR;
using UnityEngine;

/// <summary>
/// Fenlelix_play yumi effect.
/// 萌童长大的玉米拇指的特效,每点击一次生产一个玉米实例,防止只生产一个出现的问题
/// </summary>
public class fenlelix_playYumiEffect : MonoBehaviour
{

    /// <summary>
    /// The _yumi effect.
    /// 玉米特效
    /// </summary>
    private GameObject _yumiEffect;
    private GameObject _yumiEffectTemp;
    private GameObject _camera;

    // Use this for initialization
    void Start()
    {
        _yumiEffect = transform.FindChild("YumiEffect").gameObject;
        // The template stays inactive. Each click shows a new copy of it.
        _yumiEffect.SetActive(false);

        _camera = FindObjectOfType<RenderCameraBehaviour>().gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 播放特效动画.
    /// 每次点击新建一个实例，防止只生产一个出现的问题
    /// </summary>
    public void playEffect()
    {
        Debug.Log("call playEffect");
        // The previous copy is destroyed first, so at most one effect exists at a time.
        if (_yumiEffectTemp != null)
        {
            Destroy(_yumiEffectTemp);
        }
        // The copy is parented to this object, placed at the template's position and turned toward
        // the render camera. It is set to 1.5 scale before being shown.
        _yumiEffectTemp = NGUITools.AddChild(gameObject, _yumiEffect);
        _yumiEffectTemp.transform.position = _yumiEffect.transform.position;
        
        
        _yumiEffectTemp.transform.LookAt(_camera.transform.position);
        _yumiEffectTemp.transform.localScale = Vector3.one*1.5f;
        _yumiEffectTemp.SetActive(true);
    }
}
