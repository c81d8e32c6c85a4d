using UnityEngine;

/// <summary>
/// Settings for one sound: its name, whether it loops, whether it plays on a game object, and
/// whether it follows that object.
/// </summary>
public class audioItem {
    /// <summary>
    /// 名字
    /// </summary>
    public string _name;
    /// <summary>
    /// 循环
    /// </summary>
    public bool _isLoop;
    /// <summary>
    /// 声音依附在一个游戏物体上
    /// </summary>
    public bool _haveAudio;
    /// <summary>
    /// 是否需要位置变换
    /// </summary>
    public bool _isNeedMove;
    /// <summary>
    /// Only the name and loop flag are required; the other two default to false.
    /// </summary>
    public audioItem(string name, bool isLoop, bool haveAudio = false, bool isNeedMove = false)
    {
        _name = name;
        _isLoop = isLoop;
        _haveAudio = haveAudio;
        _isNeedMove = isNeedMove;
    }
}
