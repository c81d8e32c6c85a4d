using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 游戏模型管理类
/// </summary>
public class RainyDropGameManager {

    /// <summary>
    /// A plain class singleton, created on first access to Inst; Destory clears it so that the next
    /// access starts with fresh state.
    /// </summary>
    private static RainyDropGameManager _inst;

    /// <summary>
    /// 获取模型浏览的模型
    /// </summary>
    public GameObject _currShowModel;
    /// <summary>
    /// 获取边框
    /// </summary>
    public GameObject _currBorder;
    /// <summary>
    /// 视屏播放开始的时间
    /// </summary>
    public int videoStartTime;

    /// <summary>
    /// 视频播放结束的时间点
    /// </summary>
    public int videoEndTime;

    /// <summary>
    /// 判断是否重新播放
    /// </summary>
    public bool isreplay;

    /// <summary>
    /// 加载视频的总数
    /// </summary>
    public int TotalNum;

    /// <summary>
    /// 已经加载视频的数量
    /// </summary>
    public int CurrNum;

    /// <summary>
    /// 是否是静态动物
    /// </summary>
    public bool isStaticAnimal = true;


    /// <summary>
    /// 模型保存的路径
    /// </summary>
    public string transformSavePath = string.Empty;

    public bool isLost = true;

    /// <summary>
    /// 最后一次识别的名字，可以与尚未丢失的识别进行对比，防止界面图片等的重复播放
    /// </summary>
    public string lastTarget = string.Empty;

    public string lastFoundTarget = string.Empty;



    /// <summary>
    /// 保存视频播放开始的时间和终止的时间点
    /// </summary>
    public Dictionary<string, string> VideoTimeDictionary = new Dictionary<string, string>();




    public static RainyDropGameManager Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new RainyDropGameManager();
            }
            return _inst;
        }

    }
    /// <summary>
    /// 销毁方法
    /// </summary>
    public void Destory()
    {
       
        // RainyInitEasyAR.OnDestroy calls this; without it, fields such as VideoTimeDictionary and
        // CurrNum keep their values into the next scene.
        _inst = null;
    }
}
