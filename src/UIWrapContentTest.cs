/*
 * Extends NGUI's UIWrapContent. Start spawns four 134-pixel sprites from the "Sprite" resource
 * under this object, and each one removes itself when clicked. Every fixed step, the parent scroll
 * view's clip offset and position are shifted so the content drifts left. The drift pauses for the
 * 0.2 seconds after a click, while isClick is set, and then the children are re-sorted and the
 * panel offset is reset to zero. The three OnGUI buttons add sprites named "a", "b" or "c" at
 * runtime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 无限滑动工具编辑强化版
/// 思路：增加 点击分支
/// 点击分支流程:
/// 1.生成物体
/// 2.进行事件变换
/// </summary>
public class UIWrapContentTest : UIWrapContent {
	 private bool isClick=false;
	private List<GameObject> objList = new List<GameObject>(); //ui物体列表
	private List<string> tempList=new List<string>(); //缓存数组
	/// <summary>
	/// The scroll view must be on the direct parent. base.Start runs only after the children exist.
	/// </summary>
	protected override void Start () {
        mScroll=transform.parent.GetComponent<UIScrollView>();
        for (int i = 0; i < 4; i++)//生成
        {
				
			GameObject a=Instantiate(Resources.Load("Sprite")) as GameObject;  
			a.transform.parent=transform;
            a.transform.localPosition = Vector3.zero;
            a.transform.localScale = Vector3.one;
            UISprite b = a.GetComponent<UISprite>();
            if(i==1)
                b.spriteName = "one";
            else if (i == 0)
                b.spriteName = "zero";
            else if (i == 2)
                b.spriteName = "two";
			else if(i==3)
                b.spriteName = "three";
			else if (i == 4)
                b.spriteName = "four";
			else if (i == 5)
                b.spriteName = "five";
			else if (i == 6)
                b.spriteName = "six";
			else if (i == 7)
                b.spriteName = "seven";
			else if (i == 8)
                b.spriteName = "eight";
			else if (i == 9)
				b.spriteName = "nine";
            a.name=i.ToString();

            b.width = 134;
            b.height = 134;
            objList.Add(a);//添加列表

            UIEventListener.Get(a).onClick = OnClick;
          
			   }
		base.Start();
        }
	/// <summary>
	/// The clicked sprite is destroyed and removed from objList at once. isClick stops the drift
	/// until moveObj ends.
	/// </summary>
	private void OnClick(GameObject go){ //点击
		Destroy(go);
        objList.Remove(go);
        
        isClick = true;
		StartCoroutine(moveObj());
        
	}
	/// <summary>
	/// After the delay, the remaining children are re-sorted, and both the clip offset and the
	/// panel position return to zero, so the drift starts over from the beginning.
	/// </summary>
	private IEnumerator moveObj(){
		yield return new WaitForSeconds(0.2f);
		 SortBasedOnScrollMovement(); //自动排序
		  mScroll.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f); //面板整体位移
          mScroll.transform.localPosition = new Vector3(0f , 0f, 0f);//面板内部偏移
          isClick = false;
		}

	 void Update () {

   }
	public void OnReset(){ //重置函数
		
		 SortBasedOnScrollMovement();
		 mScroll.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f); //面板整体位移
         mScroll.transform.localPosition = new Vector3(0f , 0f, 0f);
		}

    /// <summary>
    /// Advances the clip offset by 10 units per fixed step and moves the panel the opposite way, as
    /// a drag would.
    /// </summary>
    public void FixedUpdate()//就是按要求向左移动
    {
        if (!isClick)
        {
            mScroll.GetComponent<UIPanel>().clipOffset = new Vector2(10f+ mScroll.GetComponent<UIPanel>().clipOffset.x, 0f);
            mScroll.transform.localPosition = new Vector3(-(10f + mScroll.GetComponent<UIPanel>().clipOffset.x), 0f, 0f);
        }
    }
	public void OnGUI(){ //增加面板节点
		if(GUI.Button(new Rect(0, 0, 100, 30), "addA")){
			OnAddItem("a");
            }
            if (GUI.Button(new Rect(0, 40, 100, 30), "addB")){
                OnAddItem("b");
            }
            if (GUI.Button(new Rect(0, 70, 100, 30), "addC")){
                OnAddItem("c");
            }
            }
	/// <summary>
	/// New sprites are re-sorted right away so they join the wrapped row.
	/// </summary>
	private void OnAddItem(string strname){ //滑动面板增加节点
			GameObject temp= Instantiate(Resources.Load("Sprite")) as GameObject;
            UISprite tempsp = temp.GetComponent<UISprite>();
            tempsp.spriteName = strname;
		temp.transform.parent=transform;
        tempsp.width = 134;
        tempsp.height = 134;
		temp.transform.localPosition=Vector3.zero;
        temp.transform.localScale = Vector3.one;
			objList.Add(temp);//添加列表
			 SortBasedOnScrollMovement();
             UIEventListener.Get(temp).onClick = OnClick;
        }


	protected override void UpdateItem(Transform item, int index){//更新脚本
		Log.Debug("UpdateItem........."+(index+1));
        item=objList[index].transform;
		}

}
