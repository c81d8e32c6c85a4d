/*
 * Creates UI prefabs from Resources and keeps a stack of open panels keyed by resource path.
 * loadPanel instantiates through baseLoad and can close the panel on top. It records the new panel
 * in a path-to-object dictionary and at the end of a linked list, and goBack and destroyPanel
 * remove entries from both together. showTextTips reuses one tip object with a restartable hide
 * coroutine, and loadPortrait downloads an image, saves it as PNG and passes the texture to a
 * callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;


public class UIManager : MonoBehaviour
{
    private static UIManager _manager;
    private Transform _uiroot;

    /// <summary>
    /// 基本路径
    /// </summary>
    private string _basePath = "uiprefabs/";

    /// <summary>
    /// 已经存在的panel
    /// </summary>
    private Dictionary<string, GameObject> _existPanels = new Dictionary<string, GameObject>();

    private UIManager()
    {

    }

    public static UIManager getInstance()
    {
        if (_manager == null)
        {
            _manager = new GameObject("UIManager").AddComponent<UIManager>();
        }
        return _manager;
    }

    // Use this for initialization
    void Start()
    {
        
    }

    /// <summary>
    /// Returns the path on top of the panel stack, or null when no panel is open.
    /// </summary>
    public string getCurrentPanelPath()
    {
        if (_existPanelPaths.Last != null)
        {

            return _existPanelPaths.Last.Value;
        }
        return null;
    }



    /// <summary>
    /// Counts only panels registered through loadPanel; objects from loadTips, loadStaticPanel or
    /// showTextTips are not tracked.
    /// </summary>
    public bool isShowAnyUI()
    {
        return _existPanels.Count > 0;
    }

    /// <summary>
    /// 加载提示预置体
    /// </summary>
    public GameObject loadTips(string path)
    {
        return baseLoad(path, null);
    }

    private GameObject _textTip;
    private UILabel _textTipLabel;
    private UITexture _textTipBg;
    private Coroutine _hideTipCoroutine;
    public void showTextTips(string tip, float showSeconds)
    {
        showTextTips(tip, showSeconds, -300f);
    }

    public void showTextTips(string tip, float showSeconds, float posY)
    {
        // The tip object is created once under UI Root and cached with its label and background,
        // then reused on every later call.
        if (_textTip == null)
        {
            _textTip = Instantiate(Util.LoadPrefab("uiprefabs/tipPanel")) as GameObject;
            Util.SetTransform(_textTip, GameObject.Find("UI Root"));
            if (_textTipLabel == null)
            {
                _textTipLabel = _textTip.transform.Find("text").GetComponent<UILabel>();
                _textTipBg = _textTip.transform.Find("background").GetComponent<UITexture>();
            }
            if (tip == null || string.Empty.Equals(tip))
            {
                _textTip.SetActive(false);

            }
            else
            {
                _textTip.transform.localPosition = new Vector3(0, posY, 0);
                // The background is sized from the character count at 30 units per character, so a
                // five-character tip gets width 150.
                _textTipBg.width = tip.Length * 30;
                _textTipLabel.text = tip;
                _textTip.SetActive(true);
            }
        }
        else if (tip == null || string.Empty.Equals(tip))
        {
            _textTip.SetActive(false);
        }
        else
        {

            _textTip.transform.localPosition = new Vector3(0, posY, 0);
            _textTipBg.width = tip.Length * 30;
            _textTipLabel.text = tip;
            _textTip.SetActive(true);
        }
        // Stopping the previous hide timer means a new tip is shown for its full showSeconds
        // instead of being hidden by an earlier call's timer.
        if (_hideTipCoroutine != null)
        {
            StopCoroutine(_hideTipCoroutine);
        }
        _hideTipCoroutine = StartCoroutine(hideAfterTime(_textTip, showSeconds));
    }

    IEnumerator hideAfterTime(GameObject obj, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        _textTip.SetActive(false);
    }

    /// <summary>
    /// 加载预置体
    /// </summary>
    public GameObject baseLoad(string path, Transform parent, bool isResetPostion = false)
    {
        GameObject p = Resources.Load(_basePath + path) as GameObject;
        if (p == null)
        {
            Debug.LogError("找不到预置体：" + path);
            return null;
        }
        p = Instantiate(p) as GameObject;
        if (p == null)
        {
            Debug.LogError("初始化预置体失败：" + path);
            return null;
        }
        if (parent != null)
        {
            p.transform.parent = parent;

        }
        else
        {
            // UI Root is looked up by name once and cached; if it is missing, the error is logged
            // and the parent is set to null, leaving the object at the scene root.
            if (_uiroot == null)
            {
                GameObject t = GameObject.Find("UI Root");
                if (t == null)
                {
                    Debug.LogError("找不到UI Root，请确认UI Root命名没错");
                }
                else
                {
                    _uiroot = t.transform;
                }
            }
            p.transform.parent = _uiroot;
        }

        // With the flag false the instance gets zero local position, unit scale and zero rotation;
        // true keeps the prefab's values.
        if (!isResetPostion)
        {
            p.transform.localPosition = Vector3.zero;
            p.transform.localScale = Vector3.one;
            p.transform.eulerAngles = Vector3.zero;
        }
        return p;
    }

    /// <summary>
    /// 加载基础panel
    /// </summary>
    public GameObject loadStaticPanel(string path)
    {
        return baseLoad(path, null);
    }

    /// <summary>
    /// 路径栈
    /// </summary>
    private LinkedList<string> _existPanelPaths = new LinkedList<string>();

    /// <summary>
    /// 加载panel
    /// </summary>
    /// <param name="removeLast">是否清除上一个加载的panel</param>
    public GameObject loadPanel(string path, Transform parent, bool removeLast, bool isResetPosition = false)
    {
        // Asking for the panel already on top returns the existing instance instead of creating a
        // second one.
        if (_existPanelPaths.Last != null && path.Equals(_existPanelPaths.Last.Value))
        {
            Debug.LogError("试图加载相同的Panel");
            return _existPanels[_existPanelPaths.Last.Value];
        }
        GameObject obj = baseLoad(path, parent, isResetPosition);
        if (removeLast)
        {
            if (_existPanelPaths.Last != null) //清除上次加载
            {
                destroyPanel(_existPanelPaths.Last.Value);
            }
        }
        // A path already open lower in the stack is closed first, so it is reopened on top.
        destroyPanel(path);
        // Dictionary.Add throws on a duplicate key, so the destroyPanel call above must come first
        // to clear any earlier entry for this path.
        _existPanels.Add(path, obj);
        _existPanelPaths.AddLast(path);
        return obj;
    }

    /// <summary>
    /// Returns false on an empty stack, otherwise closes the top panel so the one below becomes
    /// current again.
    /// </summary>
    public bool goBack()
    {
        if (_existPanelPaths.Last == null)
        {
            return false;
        }
        return destroyPanel(_existPanelPaths.Last.Value);
    }

    public bool destroyPanel(string path)
    {
        // An unknown path returns false; otherwise dictionary, stack and object are removed
        // together so both collections stay in step.
        if (_existPanels.ContainsKey(path))
        {
            GameObject tempObj = _existPanels[path];
            _existPanels.Remove(path);
            _existPanelPaths.Remove(path);
            Destroy(tempObj);

            return true;
        }
        return false;

    }

    public GameObject loadPanel(string path, Transform parent)
    {
        return loadPanel(path, parent, true);
    }

    public GameObject loadPanel(string path)
    {
        return loadPanel(path, null, true);
    }

    void OnDestroy()
    {
        Debug.Log("UIManger 销毁了，清除东西");
        _existPanelPaths.Clear();
        _existPanels.Clear();
    }

    public void loadPortrait(string path, Action<Texture2D> after)
    {
        Debug.Log("加载头像：" + path);
        // A null or empty path calls back immediately with null and starts no download.
        if (String.IsNullOrEmpty(path))
        {
            after(null);
            return;
        }

        if (!Directory.Exists(PathUtil.PortaitPath))
        {
            Directory.CreateDirectory(PathUtil.PortaitPath);
        }

        // The converted local path is only logged; for a non-empty path the image is fetched from
        // the network every time.
        string fileName = convertHttpPath(path);
        string localPath = PathUtil.PortaitPath + fileName;
        Debug.Log(localPath);
        Debug.Log("读取网络文件");
        StartCoroutine(loadServerPortrait(path, after));

    }

    public string convertHttpPath(string httpPath)
    {
        // Turns a URL into a flat file name by replacing slashes and colons, for example a/b:c
        // becomes a_b_c.
        return httpPath.Replace("/", "_").Replace(":", "_");
    }

    public IEnumerator loadLocalPortrait(string path, Action<Texture2D> after)
    {
        WWW www = new WWW("file:///" + path);
        yield return www;
        if (www.error != null)
        {
            Debug.LogError("加载本地贴图出错：" + path + "------" + www.error);
        }
        else
        {
            after(www.texture);
        }
    }

    public IEnumerator loadServerPortrait(string path, Action<Texture2D> after)
    {
        WWW www = new WWW(path);
        yield return www;
        // On error only a log is written and after is never called; on success the texture is
        // saved before it is handed to the callback.
        if (www.error != null)
        {

            Debug.LogError("加载网络贴图出错：" + path + "------" + www.error);
        }
        else
        {

            Texture2D texture = www.texture;
            savePortrait(texture, path);
            after(texture);
        }
    }

    public void savePortrait(Texture2D texture, string path)
    {
        //store path
        path = convertHttpPath(path);
        // The flattened name, not the full URL, is stored under Constance.headPhoto and reused as
        // the file name.
        Util.SetString(Constance.headPhoto, path);

        //image type: png
        byte[] buffer = texture.EncodeToPNG();
        File.WriteAllBytes(PathUtil.PortaitPath + path, buffer);
        Debug.Log("保存图片：" + PathUtil.PortaitPath + path);

    }

    
}
