/*
 * Extends NGUI's UIWrapContent into a strip that scrolls itself. On each FixedUpdate while isDrag
 * is false, the panel's clip offset grows by 10 and the scroll view moves the opposite way.
 * OnReset, AddItem and the delayed reset after OnDestoryItem re-sort the children, and the resets
 * also zero the offset and position.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 无线重复表演
/// </summary>
public class UIMyWrapContent: UIWrapContent {
    public  bool isDrag;
	private void Update()
	{
	}

	/// <summary>
	/// Static, so all instances share it; OnInitData appends without clearing.
	/// </summary>
	public static List<Transform> m_WrapContentList = new List<Transform>();

	public void OnInitData()
	{
		for (int i= 0; i < mTrans.childCount; i++) {
			m_WrapContentList.Add(mTrans.GetChild(i));
		}
	}

	public void FixedUpdate()
	{
		if(!isDrag){

            // Example: a clip offset x of 30 becomes 40, and the next line, reading the updated
            // offset, sets the x position to -40.
            mScroll.GetComponent<UIPanel>().clipOffset = new Vector2( 10 + mScroll.GetComponent<UIPanel>().clipOffset.x, 0);
            mScroll.transform.localPosition = new Vector3(-(10 + mScroll.GetComponent<UIPanel>().clipOffset.x), 0, 0);
		}else{

		}

	}

	public void OnReset()
	{
		SortBasedOnScrollMovement();
        mScroll.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
        mScroll.transform.localPosition = new Vector3(0, 0, 0);

	}
	public void AddItem(GameObject go)
	{
		SortBasedOnScrollMovement();
	}
	
	public void OnDestoryItem(GameObject go)
	{
		Destroy(go);
		StartCoroutine (moveObj ());
	}

    IEnumerator moveObj()
    {
		// The wait lets Destroy take effect before the children are re-sorted.
		yield return new WaitForSeconds(0.2f);
		SortBasedOnScrollMovement();
        mScroll.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
        mScroll.transform.localPosition = new Vector3(0, 0, 0);
    }

	protected override void UpdateItem(Transform item, int index)
	{
		Log.Debug("UpdateItem........."+item+"......."+(index+1));
	}
}
