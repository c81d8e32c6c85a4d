/*
 * Selection panel whose active child colliders all route to OnClickButton. "card" opens the
 * lessons panel, and the return button opens the main panel. Both are opened with this as
 * listener, so FiniSh, when called back, hides this selection panel.
 */
using UnityEngine;

public class testSelectType : SingletonMonoBase<testSelectType>,UIMgr.ILoadUIListener {
    void Start()
    {
        // Without the includeInactive flag, only colliders on active children get the handler.
        BoxCollider[] boxC = GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < boxC.Length;i++ )
        {
            UIEventListener.Get(boxC[i].gameObject).onClick = OnClickButton;
        }
        transform.FindChild("return").GetComponent<O2AnimationButton>().ondelegateClickbtn = OnReturn;
    }

    public void OnClickButton(GameObject go)
    {
        switch (go.name)
        {
            case "card":
                UIMgr.Instance.ShowUI(UIPanelName.LessionsPanel, typeof(UILessionsPanel), this);
                break;
            case "books":
                break;
        }
    }
    public void OnReturn()
    {
        Log.Debug("onreturn");
        UIMgr.Instance.ShowUI(UIPanelName.UIMainPanel, typeof(UIMainPanel), this);
    }
    void Update()
    {
    }

    public void FiniSh(BaseUI ui)
    {
        UIMgr.Instance.HideUI(UIPanelName.TestSelectType);
    }
    public void Failure()
    {
    }
}
