/*
 * On each physics step, scales and fades grid items by their vertical distance from the scroll
 * view's origin, and plays a sound when a drag starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyGrid : MonoBehaviour {

    public UIGrid m_Grid;
    public UIScrollView m_UIScrollView;
    
    private List<Transform> transformList=new List<Transform>();
    public void Start()
    {
        // The child list is taken once here, so children added later are never scaled.
        transformList = m_Grid.GetChildList();

        m_UIScrollView.onDragStarted = OnDragStarted;
    }

    private void OnDragStarted()
    {
        Log.Debug("OnDragStarted....................");
        SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_dian",null);
    }

    public void FixedUpdate()
    {
        UpdateItem();   
    }

    public void OnEnable()
    {
    }

    //更新item 位置
    private void UpdateItem()
    {
        


        float offset = 0;
        for (int i = 0; i < transformList.Count; i++)
        {
            Transform tran = transformList[i];
            // Adding the scroll view's y gives each item's vertical distance from the view's
            // origin.
            offset=Mathf.Abs(tran.localPosition.y + m_UIScrollView.transform.localPosition.y);

            if (offset>200)
            {
                tran.transform.localScale = new Vector3(0.85f,0.85f,1);
                tran.FindChild("book").GetComponent<UISprite>().color = new Color(1, 1, 1, 0.6f);
            }
            else
            {
                // The scale works out to 1.1 - offset/800: 1.1 at offset 0, 0.9 at 160 and 0.85 at
                // 200. Alpha is 1.1 - offset/500, which is 0.7 at offset 200.
                tran.transform.localScale = (1 - offset / 160) * 0.2f * new Vector3(1, 1, 1) + 0.9f * new Vector3(1, 1, 1);
                tran.FindChild("book").GetComponent<UISprite>().color = new Color(1, 1, 1, (1 - offset / 100) * 0.2f + 0.9f);
            }

        }
    }

}
