/*
 * Runs a swipeable guide in which the centered page lights its matching index dot. Its buttons
 * either finish the guide toward login or cancel back to the settings panel, and both destroy this
 * panel.
 */
using UnityEngine;

public class UIGuidePanel : SingletonMonoBase<UIGuidePanel>, UIMgr.ILoadUIListener
{
    UICenterOnChild m_UICenterOnChild;
    UISprite[] indexs;
    void Start()
    {
        // The children "Scroll View/Grid" and "indexPanel" must exist under this object.
        m_UICenterOnChild = transform.FindChild("Scroll View/Grid").GetComponent<UICenterOnChild>();
        indexs = transform.FindChild("indexPanel").GetComponentsInChildren<UISprite>();

        // Passing true also collects colliders on inactive children, so buttons on pages not yet
        // shown get the click handler too.
        BoxCollider[] boxs = GetComponentsInChildren<BoxCollider>(true);
        for (int i = 0; i < boxs.Length;i++ )
        {
            UIEventListener.Get(boxs[i].gameObject).onClick = OnClickButton;
        }
        m_UICenterOnChild.onCenter += OnDragFinished;
    }

    /// <summary>
    /// 滑动更换图片
    /// </summary>
    /// <param name="go"></param>
    public void OnDragFinished(GameObject go)
    {
        // Index sprites are matched to pages by name: the sprite named like the centered page gets
        // "dian1", and every other sprite gets "dian2".
        for (int i = 0; i < indexs.Length;i++ )
        {
            if (indexs[i].name.Equals(go.name))
            {
                indexs[i].spriteName = "dian1";
            }
            else
            {
                indexs[i].spriteName = "dian2";
            }
        }
    }

    private void OnClickButton(GameObject go)
    {
        if (go.name.Equals("registerBtn"))
        {
            UITexture[] tex = m_UICenterOnChild.transform.GetComponentsInChildren<UITexture>();
            // Clears the texture of every UITexture found under the grid except the last one,
            // before the panel is destroyed.
            for (int i = 0; i < tex.Length - 1;i++ )
            {
                tex[i].mainTexture = null;
            }
            // Marks the guide as done under Constance.HideGuide, then broadcasts the Login
            // message.
            PlayerPrefs.SetString(Constance.HideGuide, "1");
            Messenger.Broadcast(DefineMessageID.Login.ToString());
            Destroy(this.gameObject);
        }
        else if (go.name.Equals("cancel"))
        {
            UISettingPanel.Instance.OnShow();
            Destroy(this.gameObject); 
        }
       
    }

    /// <summary>
    /// 隐藏注册按钮
    /// </summary>
    public void OnHideBtn()
    {
        // Looks the component up again because this may be called before Start has set it.
        m_UICenterOnChild = transform.FindChild("Scroll View/Grid").GetComponent<UICenterOnChild>();
        m_UICenterOnChild.transform.FindChild("three/registerBtn").gameObject.SetActive(false);
    }
    /// <summary>
    /// 设置Panel窗口显示状态
    /// </summary>
    public void OnHideTitle(bool isHide)
    {
        // The "Panel" child is shown when isHide is true and hidden when it is false.
        transform.FindChild("Panel").gameObject.SetActive(isHide);
    }

    public void FiniSh(BaseUI ui)
    {
        Log.Debug(ui.name); 
    }
    public void Failure()
    {

    }
}
