/*
 * Makes one food row draggable into a bowl on top of NGUI's UIDragDropItem. A drag lifts the item
 * and broadcasts "canDrag" false. Releasing it over a UIDragDropContainer while _ccEat._hunger is
 * below 10 takes one unit from _fruitCount, and reaching zero marks the row eaten and broadcasts
 * "eatup". OnDragDropEnd then either snaps the item back and broadcasts "eatsuccess", or tweens it
 * back to _start; in that case EnableDrag, run when the tween completes, broadcasts "canDrag" true
 * and restores the collider. setItem, updateCount and setEmpty load, increase and clear the row's
 * data from outside.
 */
using UnityEngine;

public class DropItem : UIDragDropItem
{

	public bool _backTween = false;
	public bool _successEat = false;//判断是否正在把食物丢入碗中，而非返回原位
	public Transform _start;//记录自己的初始位置
	public UILabel _fruitCountLbl;
	public int _fruitCount = 0;
	/// <summary>
	/// This row's own record. setItem copies fields into it rather than keeping the caller's
	/// object, and an itemId of -1 marks the row as eaten up or emptied.
	/// </summary>
	public OneFoodItem _oneItem = new OneFoodItem(0,0,0,4);//数据类存放对于一种自己的信息
	public bool _eatUp = false;//判断全部是否吃完
	[SerializeField] public int _angle = 25;
	public GameObject _container;//碗
	public GameObject _plate;//碟子
	/// <summary>
	/// Start overwrites this with 1500 whatever the Inspector holds. OnDragDropEnd divides the drag
	/// distance by it to get the return tween time.
	/// </summary>
	public int _moveSpeed =   1500; //丢入碗中速度
	private bool _canAgainEat = false;
	/// <summary>
	/// Start replaces this with FindObjectOfType&lt;CCEat&gt;(), which returns null if the scene
	/// has none; the drag handlers read it without checking.
	/// </summary>
	public CCEat _ccEat;
	
	protected override void Start ()
	{
		_successEat = false;
		_eatUp = false;
		_fruitCountLbl.text = _fruitCount.ToString();
		_moveSpeed = 1500;
		_ccEat = FindObjectOfType<CCEat>();
		base.Start();
	}
	protected override void OnDragDropStart ()
	{
		base.OnDragDropStart ();
	
		// Paired with the "canDrag" true broadcast in EnableDrag, which runs once the item is back
		// at _start.
		Messenger.Broadcast<bool>("canDrag",false);//开始时广播禁用碗的滑动
	}
	/// <summary>
	/// Replaces the base drag-start logic without calling base.OnDragStart, then adds the lift, the
	/// grid lock and the last-unit handling.
	/// </summary>
	protected override void OnDragStart ()
	{
		if (!interactable) return;

		// Save the touch that's dragging this object
		mTouch = UICamera.currentTouch;

		// If the restriction is on, see if the delta is in the right direction
		if (!enabled || mTouch != UICamera.currentTouch) return;
		
		// Horizontal restriction cancels the drag when vertical movement dominates, e.g.
		// totalDelta (3, 10) returns here; PressAndHold never starts a drag from this method.
		if (restriction != Restriction.None)
		{
			if (restriction == Restriction.Horizontal)
			{
				Vector2 totalDelta = mTouch.totalDelta;
				if (Mathf.Abs(totalDelta.x) < Mathf.Abs(totalDelta.y)) return;
			}
			else if (restriction == Restriction.Vertical)
			{
				Vector2 totalDelta = mTouch.totalDelta;
			}
			else if (restriction == Restriction.PressAndHold)
			{
				return;
			}
		}
		
		StartDragging();
	
		// Raises the item by 50 in local y and z so it sits above its row while held.
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 50, transform.localPosition.z + 50);//向上抬升一点
		if (_ccEat._hunger >= 10) {
			Log.Debug("mTouch.totalDelta.x ----------> " + mTouch.totalDelta.x);
		}
		// With more than three rows the grid mover is switched off while dragging;
		// OnDragDropRelease turns it back on under the same count test.
		if (_ccEat._dropItemList.Count > 3) {
			_ccEat._moveGridPosition.enabled = false;
		}
		// On the last unit the row is shown empty while the unit is held; its data is emptied only
		// when the unit is eaten.
		if (_fruitCount <= 1) {
			SetOneFruit();
		}
	}
	//将一行只有一个食物的食物变成空格子
	private void SetOneFruit() {
		_container.SetActive(true);
		_fruitCountLbl.gameObject.SetActive(false);
		_start.gameObject.SetActive(false);
	}
	/// <summary>
	/// Re-enables only the first of button, collider or 2D collider that exists, checked in that
	/// order.
	/// </summary>
	protected override void OnDragDropRelease (GameObject surface)//判断是否在容器范围 －－－执行食物移动到碗中
	{
		if (mButton != null)
		{
			mButton.isEnabled = true;
		}
		else if (mCollider != null)
		{
			mCollider.enabled = true;
		}
		else if (mCollider2D != null)
		{
			mCollider2D.enabled = true;
		}

		UIDragDropContainer container = (surface != null) ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
		if (_ccEat._dropItemList.Count > 3) {
			_ccEat._moveGridPosition.enabled = true;
		}
		if (container != null)//松手时判断是否在容器内 容器即为碗
		{
			// At _hunger 10 or more the drop counts as not eaten: _successEat stays false, so
			// OnDragDropEnd tweens the item home.
			if (_ccEat._hunger < 10) {
				_successEat = true;
				
				// E.g. with _fruitCount 1 the count becomes 0, the row is flagged eaten, itemId
				// becomes -1 and "eatup" is sent. The reset to 0 keeps the label from showing a
				// negative number.
				_fruitCount--;
				
				
				if (_fruitCount <= 0) {
					_eatUp = true;//判断是否全部吃完
					Debug.Log("吃完");
					_oneItem.itemId = -1;
					eatUp();
					_fruitCount = 0;
				}
				_oneItem.itemcount = _fruitCount;
				_fruitCountLbl.text = _fruitCount.ToString();
				Log.Debug("_fruitcount.......... " + _fruitCount);
			}
		}
		else
		{
			mTrans.parent = mParent;//回到原戏水槽位置
		}
		
		// Re-reads the parent and its grid or table so the repositionNow flags below act on where
		// the item now sits.
		mParent = mTrans.parent;
		mGrid = NGUITools.FindInParents<UIGrid>(mParent);
		mTable = NGUITools.FindInParents<UITable>(mParent);
		
		// Re-enable the collider
		NGUITools.MarkParentAsChanged(gameObject);
		
		if (mTable != null) mTable.repositionNow = true;
		if (mGrid != null) mGrid.repositionNow = true;
		
		// Called directly, so the return-or-eat outcome is decided right after the count update.
		OnDragDropEnd();

		Debug.Log(_successEat);
	}
	
	protected  override void OnDragDropEnd ()//将食物变回到水槽
	{
		base.OnDragDropEnd ();
	
		Debug.Log ("------DragEnd----------------");

		Vector3 dropVector = transform.localPosition;
		// The distance ignores z: offsets of 300 and 400 give 500, so the tween lasts 500 / 1500 ≈
		// 0.33 s.
		float dist = Mathf.Sqrt(Mathf.Pow(dropVector.x - _start.localPosition.x,2) +Mathf.Pow(dropVector.y -_start.localPosition.y,2));//计算与初始位置的距离
		
		float moveTime = dist/_moveSpeed;//计算移动时间
		// A true _canAgainEat forces the return path even after a successful eat.
		if (!_successEat || _canAgainEat) {//未投入碗中时移回原位
			// The collider stays off during the tween so the item cannot be grabbed mid-flight;
			// EnableDrag turns it back on.
			transform.GetComponent<BoxCollider>().enabled = false;
			// The completion callback is named by the string "EnableDrag", so renaming that method
			// breaks it without a compile error.
			iTween.MoveTo(gameObject,iTween.Hash("position",_start.transform.position,"time",moveTime,"easetype",iTween.EaseType.linear
			                                 ,"oncompletetarget",gameObject,"oncomplete","EnableDrag"));
		
			_fruitCountLbl.gameObject.SetActive(true);
		}
		else {

			// Eaten path: there is no tween, so the item is reset at once and "eatsuccess" is
			// broadcast.
			EnableDrag();
			_successEat = false;
			transform.position = _start.transform.position;
			Messenger.Broadcast("eatsuccess");
			_canAgainEat = false;
		}
	}

	private void EnableDrag() {
		if (mDragScrollView != null) mDragScrollView.enabled = true;
		Messenger.Broadcast<bool>("canDrag",true);
		transform.GetComponent<BoxCollider>().enabled = true;
		_start.gameObject.SetActive(true);
		transform.localPosition = _start.transform.localPosition;
		// When _hunger is 10 or more, the animator goes back to "daiji" after the "left"/"right"
		// states set in OnDragDropMove.
		if (_ccEat._hunger >= 10) {
			_ccEat._ccAnimator.Play("daiji");
		}
	}

	/// <summary>
	/// 食物吃完时广播通知
	/// </summary>
	void eatUp()
	{
		Messenger.Broadcast<DropItem>("eatup",this);
	}


	/// <summary>
	/// 添加一种食物，更新数据与显示
	/// </summary>
	/// <param name="oneItem">One item.</param>
	public  void setItem(OneFoodItem oneItem) {
		if (oneItem == null) {
			return;
		}
		_oneItem.itemId = oneItem.itemId;
		_oneItem.itemcount = oneItem.itemcount;
		_oneItem.itemIndex = oneItem.itemIndex;
		_oneItem.itemPrice = oneItem.itemPrice;
		if (oneItem.itemIndex < 3 && oneItem.itemcount <= 0) {
			_fruitCountLbl.gameObject.SetActive(false);
			_container.SetActive(false);
		}
		else {
			_fruitCountLbl.gameObject.SetActive(true);
			_container.SetActive(true);
			_fruitCount = oneItem.itemcount;
			Log.Debug("_frruitcount........" + oneItem.itemcount);
			_fruitCountLbl.text = _fruitCount.ToString();
			_start.GetComponent<UISprite>().spriteName = oneItem.itemId.ToString();
			transform.GetComponent<UISprite>().spriteName = oneItem.itemId.ToString();
			OnSetFoodName(oneItem.itemId);
		}
	}

	public void playDrop() {
	}

	/// <summary>
	/// 道具包中存在此道具时更新道具数量
	/// </summary>
	/// <param name="oneItem">One item.</param>
	public  void updateCount(OneFoodItem oneItem) {
		_fruitCount++;
		_fruitCountLbl.text = _fruitCount.ToString();
		oneItem.itemcount = _fruitCount;
		Log.Debug("_fruitCount------updateCount------>" + oneItem.itemcount);
		for (int index = 0; index < _ccEat._dropItemList.Count; index ++) {
			if (_ccEat._dropItemList[index]._oneItem.itemId == oneItem.itemId) {
				_ccEat._dropItemList[index]._oneItem.itemcount = oneItem.itemcount;
				Log.Debug("oneitem.itemcount------------>" + oneItem.itemcount);
			}
		}
	}
	/**
	 * 摧毁自己
	 */
	public void DestoryItem() {
		// Destroys _plate, which removes this component's GameObject only if _plate is it or one
		// of its parents.
		Destroy(_plate);
	}


	/// <summary>
	/// 拖移时调用
	/// </summary>
	/// <param name="canEat">If set to <c>true</c> can eat.</param>
	private void canAgainEat(bool canEat) {
		_canAgainEat = canEat;
	}

	/**
	 *  将食物栏置空
	 */
	public void setEmpty() {
		_oneItem.itemId = -1;
		_oneItem.itemcount = 0;
		_container.SetActive(false);
		_fruitCountLbl.gameObject.SetActive(false);
	}
	/// <summary>
	/// While _hunger is 10 or more, the animator follows the item's side by world x; x of exactly 0
	/// counts as "right".
	/// </summary>
	protected override void OnDragDropMove (Vector2 delta)
	{
		base.OnDragDropMove (delta);
		if (_ccEat._hunger >= 10) {
			if (transform.position.x >= 0) {
				_ccEat._ccAnimator.Play("right");
			}
			else {
				_ccEat._ccAnimator.Play("left");
			}
		}
	}

	/// <summary>
	/// Raises the set food name event.
	/// </summary>
	/// <param name="index">Index.</param>
	private void OnSetFoodName(int index)
	{
		string foodName = string.Empty;
		switch (index)
		{
		case 0:
			foodName = Constants.NAME_XIANGJIAO;
			break;
		case 1:
			foodName = Constants.NAME_MANGGUO;
			break;
		case 2:
			foodName = Constants.NAME_XIGUA;
			break;
		case 3:
			foodName = "binggan";
			break;
		case 4:
			foodName = "miantiao";
			break;
		case 5:
			foodName = Constants.NAME_XIHONGSHI;
			break;
		case 6:
			foodName = "niunai";
			break;
		case 7:
			foodName = Constants.NAME_LAJIAO;
			break;
		case 8:
			foodName = "dangao";
			break;
		case 9:
			foodName = Constants.NAME_BAICAI;
			break;
		case 10:
			foodName = "kaorou";
			break;
		case 11:
			foodName = Constants.NAME_HUANGGUA;
			break;
		case 12:
			foodName = "bangbangtang";
			break;
		case 13:
			foodName = "baozi";
			break;
		case 14:
			foodName = "jitui";
			break;
		case 15:
			foodName = Constants.NAME_HULUOBO;
			break;
		case 16:
			foodName = "lizi";
			break;
		case 17:
			foodName = Constants.NAME_CAOMEI;
			break;
		case 18:
			foodName = Constants.NAME_PINGGUO;
			break;
		case 19:
			foodName = "mifan";
			break;
		case 20:
			foodName = "mianbao";
			break;
		}
		Log.Debug("foodName----------------->" + foodName);
		if (!string.IsNullOrEmpty(foodName)) {
			AudioClip audioClip = Resources.Load<AudioClip>("UISounds/mainSounds/shiwu/" + foodName);
			if (audioClip != null) {
				transform.GetComponent<UIPlaySound>().audioClip = audioClip;
			}
		}
	}
}
