/*
 * Drives the AR book list. On start it may ask the server which books the logged-in user has
 * bought and record each purchase as an unlock flag. OnUpdate then marks every grid item as
 * locked, waiting for download, or ready, and moves ready items to the front. Clicks go through
 * OnClickItem, which first centers a tapped item and acts only on the item already centered: it
 * either opens the scan-code panel for a locked book or queues the book's asset bundle and
 * prepares its scene. Unlock flags, downloaded-book flags and the saved scroll offset are kept in
 * Util and Constance, so they outlive this panel. When the scan panel reports back through FiniSh,
 * this panel hides itself and enables the EasyAR object.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

/// <summary>
/// 目前已经完工使用
/// 
/// </summary>
public class UIARLeYuanPanel : SingletonMonoBase<UIARLeYuanPanel>, UIMgr.ILoadUIListener
{
    /// <summary>
    /// Grid whose children are the book items. Each child is expected to hold "book", "Lock" and
    /// "download" children, and OnUpdate reorders the grid's children.
    /// </summary>
    public UIGrid m_UIGrid;
    public UISprite return_Sprite;
    /// <summary>
    /// Its onCenter callback keeps m_CenterGameObject current, and OnClickItem calls CenterOn to
    /// bring a tapped item to the middle.
    /// </summary>
    public UICenterOnChild m_CenterOnChild;

    /// <summary>
    /// The grid item currently centered. OnClickItem compares its name with the clicked book's
    /// parent to choose between centering and opening. It holds null until the first onCenter
    /// callback.
    /// </summary>
    private GameObject m_CenterGameObject;

    public UIScrollView m_UIScrollView;

    /// <summary>
    /// Replaced in Start by the "EasyAR" child of the scene object "easyar". FiniSh activates it
    /// after the scan panel reports back.
    /// </summary>
    public GameObject _easyAR;

    //列表中下载按钮文件
    private List<string> downFileList = new List<string>();

    /// <summary>
    /// 整个列表转换数组
    /// </summary>
    List<Transform> transformList = new List<Transform>();

    /// <summary>
    /// 未解锁的列表
    /// </summary>
    List<Transform> lockTranformList = new List<Transform>();

    /// <summary>
    /// Switched on when an unlocked book is opened, together with the loading tip.
    /// </summary>
    public UIPanel m_BlackPanel;

    /// <summary>
    /// Resets the shared asset bundle list, forces portrait orientation, frees unused assets and
    /// hooks centering before deciding how the list is filled.
    /// </summary>
    void Start()
    {
        GameManager.assetbunldList.Clear();
        Log.Debug(GameObject.Find("easyar").transform.FindChild("EasyAR"));
        // Found by name at run time, so the scene must contain an active object "easyar" with a
        // direct child named "EasyAR".
        _easyAR = GameObject.Find("easyar").transform.FindChild("EasyAR").gameObject;
        Screen.orientation = ScreenOrientation.Portrait;
        Resources.UnloadUnusedAssets();
        m_CenterOnChild.onCenter = OnCenter;
        Log.Debug(Application.persistentDataPath);
        // Only the exact value "1" counts as logged in; any other value takes the guest path.
        if (PlayerPrefs.GetString("isLogin").Equals("1"))
        {
            // The server is asked only while at least one of the five paid books is still locked.
            // Once all five flags are 1, no request is made and OnUpdate runs at once. The request
            // sends the stored telephone value and ends in OnGetPurchItem.
            if (Util.GetInt(Constance.FenleLix_UnLock) == 0 || Util.GetInt(Constance.MagicMat_UnLock) == 0 || Util.GetInt(Constance.MagicZoo_UnLock) == 0 || Util.GetInt(Constance.MagicDinosaur_UnLock) == 0 || Util.GetInt(Constance.MagicFruitsEnglish_Unlock) == 0)
                StartCoroutine(ConnectionToolPro.OnGetPurchaseItem(Constance.GETPURCHASEITEM, PlayerPrefs.GetString(Constance.TELEPHONE), OnGetPurchItem));
            else
                OnUpdate();
        }
        else
        {
            // Guests skip the purchase check, so their list is built only from unlock flags
            // already stored.
            OnUpdate();
        }
    }

    /// <summary>
    /// Handles the purchase-list reply. Every path that returns normally ends in OnUpdate, so the
    /// list is built even when the request fails.
    /// </summary>
    private void OnGetPurchItem(WWW data)
    {
        // On a network error a tip is shown for 2 seconds and the list is built from the flags
        // already stored.
        if (data.error != null)
        {
            TipsManager._instance.OnsetTips("连接服务器失败,请检查网络", "错误", 2f);
            OnUpdate();
            return;
        }
        JsonData objData = JsonMapper.ToObject(data.text);
        // An "id" of "100" is treated as success. Any other id shows the server's "msg" text as
        // the error tip.
        if (objData["id"].ToString().Equals("100"))
        {
            // Each purchased item type sets one unlock flag: "6" FenleLix, "7" MagicMat, "1"
            // MagicZoo, "2" MagicDinosaur and "4" MagicFruitsEnglish; other types are ignored.
            // Flags are only set to 1 here, never cleared, so a book unlocked earlier stays
            // unlocked. Example: a reply with types "1" and "4" unlocks MagicZoo and
            // MagicFruitsEnglish and leaves the other three as they were.
            for (int i = 0; i < objData["purchaseitem"].Count; i++)
            {
                if (objData["purchaseitem"][i]["itemType"].Equals("6"))
                {
                    Util.SetInt(Constance.FenleLix_UnLock, 1);
                    Log.Debug(objData["purchaseitem"][i]["itemType"].ToString());
                }
                if (objData["purchaseitem"][i]["itemType"].Equals("7"))
                {
                    Util.SetInt(Constance.MagicMat_UnLock, 1);
                    Log.Debug(objData["purchaseitem"][i]["itemType"].ToString());
                }
                if (objData["purchaseitem"][i]["itemType"].Equals("1"))
                {
                    Util.SetInt(Constance.MagicZoo_UnLock, 1);
                    Log.Debug(objData["purchaseitem"][i]["itemType"].ToString());
                }
                if (objData["purchaseitem"][i]["itemType"].Equals("2"))
                {
                    Util.SetInt(Constance.MagicDinosaur_UnLock, 1);
                    Log.Debug(objData["purchaseitem"][i]["itemType"].ToString());
                }
                if (objData["purchaseitem"][i]["itemType"].Equals("4"))
                {
                    Util.SetInt(Constance.MagicFruitsEnglish_Unlock, 1);
                    Log.Debug(objData["purchaseitem"][i]["itemType"].ToString());
                }
            }
        }
        else
        {
            TipsManager._instance.OnsetTips(objData["msg"].ToString(), "错误", 2f);
        }
        OnUpdate();
    }

    /// <summary>
    /// 记录列表中中间按位置
    /// </summary>
    /// <param name="go"></param>
    private void OnCenter(GameObject go)
    {
        // Called by UICenterOnChild whenever centering finishes, so the stored object matches the
        // item shown in the middle.
        m_CenterGameObject = go;
        
    }

    /// <summary>
    /// Empties the queued bundle names each time the panel is enabled, so names queued before a
    /// disable do not carry over.
    /// </summary>
    public void OnEnable()
    {
        downFileList.Clear();
    }

    /// <summary>
    /// Sorts each grid item into one of three states by the tag of its "book" child. A paid book
    /// whose unlock flag is not 1 is locked and shows "Lock". An unlocked book not yet downloaded
    /// hides the lock and shows "download". Any other unlocked book is ready. Items whose tag
    /// matches none of the six names get no state and no click handler.
    /// </summary>
    public void OnUpdate()
    {
        transformList.Clear();
        lockTranformList.Clear();
        transformList = m_UIGrid.GetChildList();
        // Locked and not-downloaded items are appended to lockTranformList, while ready ones are
        // inserted at its front, so ready items come first in reverse grid order. Example:
        // children A ready, B locked, C ready give [C, A, B].
        for (int i = 0; i < transformList.Count;i++ )
        {
            if (transformList[i].FindChild("book").tag.Equals("fenlelix"))
            {
                if (Util.GetInt(Constance.FenleLix_UnLock) != 1)
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(true);
                    lockTranformList.Add(transformList[i]);
                }
                else if (Util.GetInt(Constance.FenleLix_UnLock) == 1 && Util.GetInt(Constance.downBookFinish + i) != 1)
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    transformList[i].FindChild("download").gameObject.SetActive(true);
                    lockTranformList.Add(transformList[i]);
                }
                else
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    lockTranformList.Insert(0, transformList[i]);
                }
                UIEventListener.Get(transformList[i].FindChild("book").gameObject).onClick = OnClickItem;
            }
            else if(transformList[i].FindChild("book").tag.Equals("didian"))
            {
                if (Util.GetInt(Constance.MagicMat_UnLock) != 1)
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(true);
                    lockTranformList.Add(transformList[i]);
                }
                else if (Util.GetInt(Constance.MagicMat_UnLock) == 1 && Util.GetInt(Constance.downBookFinish + i) != 1)
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    transformList[i].FindChild("download").gameObject.SetActive(true);
                    lockTranformList.Add(transformList[i]);
                }
                else
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    lockTranformList.Insert(0, transformList[i]);
                }
                UIEventListener.Get(transformList[i].FindChild("book").gameObject).onClick = OnClickItem;
            }
            else if (transformList[i].FindChild("book").tag.Equals("magiczoo"))
            {
                if (Util.GetInt(Constance.MagicZoo_UnLock) != 1)
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(true);
                    lockTranformList.Add(transformList[i]);
                }
                else if (Util.GetInt(Constance.MagicZoo_UnLock) == 1 && Util.GetInt(Constance.downBookFinish + i) != 1)
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    transformList[i].FindChild("download").gameObject.SetActive(true);
                    lockTranformList.Add(transformList[i]);
                }
                else
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    lockTranformList.Insert(0, transformList[i]);
                }
                UIEventListener.Get(transformList[i].FindChild("book").gameObject).onClick = OnClickItem;
            }
            else if (transformList[i].FindChild("book").tag.Equals("MagicDinosaur"))
            {
                if (Util.GetInt(Constance.MagicDinosaur_UnLock) != 1)
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(true);
                    lockTranformList.Add(transformList[i]);
                }
                else if (Util.GetInt(Constance.MagicDinosaur_UnLock) == 1 && Util.GetInt(Constance.downBookFinish + i) != 1)
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    transformList[i].FindChild("download").gameObject.SetActive(true);
                    lockTranformList.Add(transformList[i]);
                }
                else
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    lockTranformList.Insert(0, transformList[i]);
                }
                UIEventListener.Get(transformList[i].FindChild("book").gameObject).onClick = OnClickItem;
            }
            else if (transformList[i].FindChild("book").tag.Equals("MagicFruitsEnglish"))
            {
                if (Util.GetInt(Constance.MagicFruitsEnglish_Unlock) != 1)
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(true);
                    lockTranformList.Add(transformList[i]);
                }
                else if (Util.GetInt(Constance.MagicFruitsEnglish_Unlock) == 1 && Util.GetInt(Constance.downBookFinish + i) != 1)
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    transformList[i].FindChild("download").gameObject.SetActive(true);
                    lockTranformList.Add(transformList[i]);
                }
                else
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    lockTranformList.Insert(0,transformList[i]);
                }
                UIEventListener.Get(transformList[i].FindChild("book").gameObject).onClick = OnClickItem;
            }
            else if (transformList[i].FindChild("book").tag.Equals("tiyanguan"))
            {
                // "tiyanguan" has no unlock flag. It is never shown locked, and only its download
                // flag decides between the download marker and ready.
                if (Util.GetInt(Constance.downBookFinish + i) != 1)
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    transformList[i].FindChild("download").gameObject.SetActive(true);
                    lockTranformList.Add(transformList[i]);
                }
                else
                {
                    transformList[i].FindChild("Lock").gameObject.SetActive(false);
                    lockTranformList.Insert(0, transformList[i]);
                }
                UIEventListener.Get(transformList[i].FindChild("book").gameObject).onClick = OnClickItem;
            }
        }
        // The grid is reordered only when at least one paid book is unlocked; otherwise the
        // original order is kept. For each index i, the child at i in the original order is
        // removed and the entry at i of lockTranformList is added, and repositionNow asks the grid
        // to lay its children out again.
        if (Util.GetInt(Constance.FenleLix_UnLock) == 1 || Util.GetInt(Constance.MagicMat_UnLock) == 1 || Util.GetInt(Constance.MagicZoo_UnLock) == 1 || Util.GetInt(Constance.MagicFruitsEnglish_Unlock) == 1 || Util.GetInt(Constance.MagicDinosaur_UnLock) == 1)
        {
            for (int i = 0; i < lockTranformList.Count; i++)
            {
                m_UIGrid.RemoveChild(transformList[i]);
                m_UIGrid.AddChild(lockTranformList[i]);
                Log.Debug(lockTranformList[i]);
                m_UIGrid.repositionNow = true;
            }
        }
        // The return sprite shares OnClickItem; its name "return" lets it bypass the centering
        // check there.
        UIEventListener.Get(return_Sprite.gameObject).onClick = OnClickItem;

        Log.Debug(Constance._UIScrollViewClipOffset);
        // Restores the scroll position that OnClickItem saved before a book was opened. The scroll
        // view's local y is set to the absolute value of the saved clip offset's y, so an offset y
        // of -300 gives a local y of 300.
        m_UIScrollView.GetComponent<UIPanel>().clipOffset = Constance._UIScrollViewClipOffset;
        m_UIScrollView.transform.localPosition = new Vector3(0, Mathf.Abs(Constance._UIScrollViewClipOffset.y), 0);
    }


    /// <summary>
    /// A tap on a book that is not centered only plays a sound and centers its item. A tap on the
    /// centered item, or on the return sprite, runs the action selected by the clicked object's
    /// tag.
    /// </summary>
    private void OnClickItem(GameObject go)
    {
        if (m_CenterGameObject.name.Equals(go.transform.parent.name)|| go.name.Equals("return"))
        {
            // Guests get the popup window for every book, while the return button still works.
            if(!PlayerPrefs.GetString("isLogin").Equals("1")&& !go.name.Equals("return")){
                UIMgr.Instance.ShowUI(UIPanelName.UIPopUpWindow, typeof(UIPopUpWindow), this);
                return;
            }
            // The tag is stored as the current book name before the switch, so it is set even for
            // locked books that only open the scan panel.
            my_xml.BookName = go.tag;
            switch (go.tag)
            {
                case "fenlelix":
                    // Each paid book follows the same flow. It sets the asset type and plays the
                    // sound. A locked book then opens the scan-code panel; an unlocked one queues
                    // its bundle name, shows the loading tip and overlay, and saves the scroll
                    // offset and file list to Constance.
                    GameManager.assetType = AssetType.FENLELIX;
                    SoundManage.Instance.OnPlaySound("UISound/List_next", null);
                    // Only this case sets the book type, to BookType.All.
                    Constance._bookType = BookType.All;
                    if (Util.GetInt(Constance.FenleLix_UnLock) != 1)
                    {
                        // setLockState records which book the scan panel is unlocking; FiniSh
                        // hides this panel once the scan panel reports back.
                        UIMgr.Instance.ShowUI(UIPanelName.ScanCodePanel, typeof(UIScannerCodePanel), this);
                        setLockState("fenlelix");
                    }
                    else
                    {
                        UIManager.getInstance().showTextTips("正在加载资源,请稍等!", 300f);
                        downFileList.Add("FenleLix.assetbundle");
                        m_BlackPanel.gameObject.SetActive(true);
                        Constance._UIScrollViewClipOffset = m_UIScrollView.GetComponent<UIPanel>().clipOffset;
                        // Constance receives a reference to this same list object, not a copy.
                        Constance._DownLandFileList = downFileList;
                        if (Util.NetAvailable)
                        {
                            Transform pro = go.transform.parent.FindChild("downloadProgress");
                            UILabel proLabel = pro.FindChild("Label").GetComponent<UILabel>();
                        }
                        else
                        {
                            // Offline, a book opens only if its download flag is set; otherwise a
                            // tip asks the user to turn on the network. The fixed offsets used
                            // here are 0 for fenlelix, 1 for didian, 2 for magiczoo, 3 for
                            // MagicDinosaur, 4 for MagicFruitsEnglish and 5 for tiyanguan.
                            if (Util.GetInt(Constance.downBookFinish + 0) == 1)
                            {
                                Application.LoadLevel(SceneName.Fenlelix);
                            }
                            else
                            {
                                UIManager.getInstance().showTextTips("请打开网络再试", 3);
                            }
                        }
                    }

                    break;

                case "didian":
                    GameManager.assetType = AssetType.MAGICMAT;
                    SoundManage.Instance.OnPlaySound("UISound/List_next", null);
                    if (Util.GetInt(Constance.MagicMat_UnLock) != 1)
                    {
                        UIMgr.Instance.ShowUI(UIPanelName.ScanCodePanel, typeof(UIScannerCodePanel), this);
                        setLockState("didian");
                    }
                    else
                    {
                        m_BlackPanel.gameObject.SetActive(true);
                        UIManager.getInstance().showTextTips("正在加载资源,请稍等!", 300f);
                        downFileList.Add("MagicMat.assetbundle");
                        m_BlackPanel.gameObject.SetActive(true);
                        Constance._UIScrollViewClipOffset = m_UIScrollView.GetComponent<UIPanel>().clipOffset;
                        Constance._DownLandFileList = downFileList;
                        if (Util.NetAvailable)
                        {
                            Transform pro = go.transform.parent.FindChild("downloadProgress");
                            UILabel proLabel = pro.FindChild("Label").GetComponent<UILabel>();
                        }
                        else
                        {
                            if (Util.GetInt(Constance.downBookFinish + 1) == 1)
                            {
                                // didian, magiczoo and tiyanguan all load the shared Recognition
                                // scene, while the other books have scenes of their own.
                                Application.LoadLevel(SceneName.Recognition);
                            }
                            else
                            {
                                UIManager.getInstance().showTextTips("请打开网络再试", 3);
                            }
                        }
                    }
                    break;
                case "MagicDinosaur":
                    GameManager.assetType = AssetType.MAGICDINOSAUR;
                    SoundManage.Instance.OnPlaySound("UISound/List_next", null);
                    if (Util.GetInt(Constance.MagicDinosaur_UnLock) != 1)
                    {
                        setLockState("MagicDinosaur");
                        UIMgr.Instance.ShowUI(UIPanelName.ScanCodePanel, typeof(UIScannerCodePanel), this);
                    }
                    else
                    {
                        m_BlackPanel.gameObject.SetActive(true);

                        // Unlike the fenlelix and didian cases, the list is cleared first, so only
                        // this book's bundle is queued.
                        downFileList.Clear();
                        UIManager.getInstance().showTextTips("正在加载资源", 300f);
                        downFileList.Add("MagicDinosaur.assetbundle");
                        Constance._UIScrollViewClipOffset = m_UIScrollView.GetComponent<UIPanel>().clipOffset;
                        Constance._DownLandFileList = downFileList;
                        if (Util.NetAvailable)
                        {
                            Transform pro = go.transform.parent.FindChild("downloadProgress");
                            UILabel proLabel = pro.FindChild("Label").GetComponent<UILabel>();
                        }
                        else
                        {
                            if (Util.GetInt(Constance.downBookFinish + 3) == 1)
                            {
                                Application.LoadLevel(SceneName.MagicDinosaur);
                            }
                            else
                            {
                                UIManager.getInstance().showTextTips("请打开网络再试", 3);
                            }
                        }
                    }
                    break;

                case "magiczoo":
                    GameManager.assetType = AssetType.MAGICZOO;

                    SoundManage.Instance.OnPlaySound("UISound/List_next", null);

                    if (Util.GetInt(Constance.MagicZoo_UnLock) != 1)
                    {
                        setLockState("magiczoo");
                        UIMgr.Instance.ShowUI(UIPanelName.ScanCodePanel, typeof(UIScannerCodePanel), this);
                    }
                    else
                    {
                        m_BlackPanel.gameObject.SetActive(true);
                        downFileList.Clear();
                        UIManager.getInstance().showTextTips("正在加载资源,请稍等!", 300f);
                        downFileList.Add("MagicZoo.assetbundle");
                        Constance._UIScrollViewClipOffset = m_UIScrollView.GetComponent<UIPanel>().clipOffset;
                        Constance._DownLandFileList = downFileList;
                        if (Util.NetAvailable)
                        {
                            Transform pro = go.transform.parent.FindChild("downloadProgress");
                            UILabel proLabel = pro.FindChild("Label").GetComponent<UILabel>();
                        }
                        else
                        {
                            if (Util.GetInt(Constance.downBookFinish + 2) == 1)
                            {
                                Application.LoadLevel(SceneName.Recognition);
                            }
                            else
                            {
                                UIManager.getInstance().showTextTips("请打开网络再试", 3);
                            }
                        }
                    }
                    break;

                case "MagicFruitsEnglish":
                    GameManager.assetType = AssetType.MAGICFRUITSENGLISH;


                    SoundManage.Instance.OnPlaySound("UISound/List_next", null);
                    if (Util.GetInt(Constance.MagicFruitsEnglish_Unlock) != 1)
                    {
                        setLockState("MagicFruitsEnglish");
                        UIMgr.Instance.ShowUI(UIPanelName.ScanCodePanel, typeof(UIScannerCodePanel), this);
                    }
                    else
                    {
                        UIManager.getInstance().showTextTips("正在加载资源,请稍等!", 300f);
                        m_BlackPanel.gameObject.SetActive(true);
                        downFileList.Clear();
                        downFileList.Add("MagicFruitsEnglish.assetbundle");
                        Constance._UIScrollViewClipOffset = m_UIScrollView.GetComponent<UIPanel>().clipOffset;
                        Constance._DownLandFileList = downFileList;
                        if (Util.NetAvailable)
                        {
                            Transform pro = go.transform.parent.FindChild("downloadProgress");
                            UILabel proLabel = pro.FindChild("Label").GetComponent<UILabel>();
                        }
                        else
                        {
                            if (Util.GetInt(Constance.downBookFinish + 4) == 1)
                            {
                                Application.LoadLevel(SceneName.MagicFruitsEnglish);
                            }
                            else
                            {
                                UIManager.getInstance().showTextTips("请打开网络再试", 3);
                            }
                        }
                    }
                    break;

                case "tiyanguan":
                    GameManager.assetType = AssetType.TIYANGUAN;
                    SoundManage.Instance.OnPlaySound("UISound/List_next", null);

                    // This book has no lock check and always goes straight to loading, passing 400
                    // to the tip where the others pass 300.
                    UIManager.getInstance().showTextTips("正在加载资源,请稍等!", 400f);
                    m_BlackPanel.gameObject.SetActive(true);
                    downFileList.Clear();
                    downFileList.Add("tiyanguan.assetbundle");
                    Constance._UIScrollViewClipOffset = m_UIScrollView.GetComponent<UIPanel>().clipOffset;
                    Constance._DownLandFileList = downFileList;
                    if (Util.NetAvailable)
                    {
                        Transform pro = go.transform.parent.FindChild("downloadProgress");
                        UILabel proLabel = pro.FindChild("Label").GetComponent<UILabel>();
                    }
                    else
                    {
                        if (Util.GetInt(Constance.downBookFinish + 5) == 1)
                        {
                            Application.LoadLevel(SceneName.Recognition);
                        }
                        else
                        {
                            UIManager.getInstance().showTextTips("请打开网络再试", 3);
                        }
                    }
                    break;
                case "return":
                    // Leaves the list through OnReturn for the Main scene.
                    OnReturn();
                    break;
            }
        }
        else
        {
            // For an item that is not centered, a different sound plays and the list scrolls the
            // item's parent into the middle, so a second tap is needed to open it.
            SoundManage.Instance.OnPlaySound("UISound/List_dian", null);
            m_CenterOnChild.CenterOn(go.transform.parent);
        }
    }

    /// <summary>
    /// 设置列表是否解锁
    /// </summary>
    /// <param name="bookName"></param>
    private void setLockState(string bookName)
    {
        // For a known book name, exactly one flag becomes true and the other four false; any other
        // name clears all five. Example: "didian" sets only IsMagciMat_UnLock.
        GameManager.IsFenlelix_UnLock = bookName.Equals("fenlelix");
        GameManager.IsMagciMat_UnLock = bookName.Equals("didian");
        GameManager.IsMagicZoo_UnLock = bookName.Equals("magiczoo");
        GameManager.IsMagicDinosaur_UnLock = bookName.Equals("MagicDinosaur");
        GameManager.IsMagicFruitsEnglish_UnLock = bookName.Equals("MagicFruitsEnglish");
    }

    void Update()
    {
        // In Unity the Escape key is also the Android back button, so both leave the same way as
        // the return sprite.
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            OnReturn();
        }
    }
    public void OnReturn()
    {
        // Clears the shared bundle list and raises isARLeYuan before the Main scene is loaded.
        GameManager.assetbunldList.Clear();
        GameManager.isARLeYuan = true;
        Application.LoadLevel(SceneName.Main);
    }

    /// <summary>
    /// Listener callback for panels opened with this as listener. Only the scan-code panel triggers
    /// a reaction: this panel is hidden and deactivated, and the EasyAR object is turned on.
    /// </summary>
    public void FiniSh(BaseUI ui)
    {
        if (ui.name.Equals(UIPanelName.ScanCodePanel))
        {
            UIMgr.Instance.HideUI(UIPanelName.UIARLeYuanPanel);
            gameObject.SetActive(false);
            _easyAR.SetActive(true);
        }
    }
    public void Failure()
    {
    }

    /// <summary>
    /// //检测网络信号强度返回bool值
    /// </summary>
    /// <returns></returns>
    public bool IsCheckNetWordSinger()
    {
        // Returns true only when the ping reply has status Success and a round trip under 200
        // milliseconds. A slower reply, any other status or an exception gives false. Ping.Send is
        // synchronous, so the caller waits for the reply or the timeout.
        bool _isNetwoord = false;
        try
        {
            System.Net.NetworkInformation.Ping objPingSender = new System.Net.NetworkInformation.Ping();

            System.Net.NetworkInformation.PingReply objRetunStatus = objPingSender.Send("203.0.113.10");
            if (objRetunStatus.Status == System.Net.NetworkInformation.IPStatus.Success)
            {
                if (objRetunStatus.RoundtripTime < 200)
                {
                    Log.Debug("signal......hight......SUCCESS-----" + objRetunStatus.RoundtripTime);
                    _isNetwoord = true;
                }
                else
                {
                    Log.Debug("signal......low......SUCCESS-------" + objRetunStatus.RoundtripTime);
                    _isNetwoord = false;
                }
            }
        }
        catch (Exception err)
        {
            // Any exception from the ping is logged and treated as no usable network.
            Debug.Log("error-------------------------------------------->" + err.Message);
            _isNetwoord = false;
        }
        return _isNetwoord;
    }
}
