/*
 * Runs a pick-the-right-picture quiz. InitData loads an atlas bundle, builds one button per
 * background name under ButtonGrid, wires the matching name to ChooseRight and the others to a
 * shake-and-reshuffle handler, lays them out with GuoBaoMyGrid and records their positions. Show
 * and each wrong pick shuffle buttons among those positions. A right pick shows a Bingo panel for
 * three seconds with AR tracking stopped, then calls the success callback. _bBtEnable gates clicks
 * while feedback runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class WhichOne : MonoBehaviour {
	public GameObject Item;

	private System.Action _succeedCallback;
	private EasyAR.ImageTrackerBaseBehaviour _tracker;

	private List<UIButton> _buttonList = new List<UIButton>();
	private List<Vector3> _buttonPosList = new List<Vector3>();
	private bool _bBtEnable = true;

	public void InitData(string tip, int atlasIndex, string[] btBgNameList, string rightBgName, System.Action callback){
		_succeedCallback = callback;
		initUI(tip, atlasIndex, btBgNameList, rightBgName);
	}

	public void Show(){
		randomButtonPosition(false);
	}

	public void ButtonEnable(bool enable){
		_bBtEnable = enable;
	}

	#region private methond

	private void initUI(string tip, int atlasIndex, string[] btBgNameList, string rightBgName)
	{
		UIAtlas _atlas;
		// Index 0 maps to the name ChooseUI, any other index n to ChooseUI plus n+1, e.g. 1 gives
		// ChooseUI2.
		string _name = atlasIndex == 0 ? string.Empty : (atlasIndex + 1) + string.Empty;
		
		// The steps below run only once the bundle loads; a Show before that shuffles an empty
		// list.
		StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/ChooseUI" + _name + ".assetbundle", delegate(WWW loadFile) {
			AssetBundle _bundle = loadFile.assetBundle;
			_atlas = _bundle.Load("ChooseUI" + _name, typeof(UIAtlas)) as UIAtlas;
			_bundle.Unload(false);
			
			UILabel _tip = transform.FindChild("Tip/Label").GetComponent<UILabel>();
			_tip.text = tip;
			
			Transform _transGrid = transform.FindChild("ButtonGrid");
			for (int i = 0; i < btBgNameList.Length; i++) {
				GameObject _go = Instantiate(Item) as GameObject;
				_go.transform.parent = _transGrid;
				_go.transform.localScale = Vector3.one;
				UISprite _bg = _go.transform.FindChild("Background").GetComponent<UISprite>();
				_bg.atlas = _atlas;
				_bg.spriteName = btBgNameList[i];
				_go.SetActive(true);
				// Added at index i, so _buttonList[i] below and buttonLostListener(i) refer to
				// this button.
				_buttonList.Add(_go.GetComponent<UIButton>());
				
				// Every name equal to rightBgName becomes a correct button.
				if (btBgNameList[i] == rightBgName)
				{
					EventDelegate.Add(_buttonList[i].onClick, delegate() {
						ChooseRight();
					});
				}
				else
				{
					buttonLostListener(i);
				}
			}

			GuoBaoMyGrid _grid = _transGrid.GetComponent<GuoBaoMyGrid>();
			if (_grid != null)
			{
				_grid.SoftGrid();
			}

			// Read after SoftGrid so the positions reflect the grid layout, in button order.
			for (int i = 0; i < _buttonList.Count; i++) {
				_buttonPosList.Add(_buttonList[i].transform.localPosition);
			}
		}));
	}

	/// <summary>
	/// Each button takes a slot drawn without replacement from _buttonPosList; the list is then
	/// rebuilt in button order to match the new layout for the next shuffle.
	/// </summary>
	private void randomButtonPosition(bool anim){
		List<Vector3> _tempPosList = new List<Vector3>();
		for (int i = 0; i < _buttonList.Count; i++)
		{
			_buttonList[i].transform.DOKill();
			Vector3 _pos = getRandomPos(i);
			
			_tempPosList.Add(_pos);

			if (anim)
			{
				// Input is re-enabled as each 0.2 s move finishes.
				_buttonList[i].transform.DOLocalMove(_pos, 0.2f, false).SetEase(Ease.Linear).OnComplete(delegate() {
					_bBtEnable = true;
				});
			}
			else
			{
				_buttonList[i].transform.localPosition = _pos;
			}
		}
		_buttonPosList = null;
		_buttonPosList = _tempPosList;
	}

	/// <summary>
	/// Draws a random remaining slot other than the button's current spot, redrawing on a match;
	/// the last button takes the one slot left. With two left, if the last button already sits on
	/// the survivor, the pair is swapped so it moves too. Example: A, B, C at p0, p1, p2; A draws
	/// p1; B draws p0, leaving p2 where C sits, so B gets p2 and C gets p0.
	/// </summary>
	private Vector3 getRandomPos(int btIndex){
		if (btIndex == _buttonList.Count - 1)
		{
			return _buttonPosList[0];
		}
		int _index = Random.Range(0, _buttonPosList.Count);
		Vector3 _resultPos = _buttonPosList[_index];
		if (_buttonList[btIndex].transform.localPosition == _resultPos)
		{
			return getRandomPos(btIndex);
		}
		if (_buttonPosList.Count == 2)
		{
			_buttonPosList.RemoveAt(_index);
			if (_buttonList[_buttonList.Count - 1].transform.localPosition == _buttonPosList[0])
			{
				Vector3 _tmepVec = _resultPos;
				_resultPos = _buttonPosList[0];
				_buttonPosList[0] = _tmepVec;
			}
			return _resultPos;
		}
		
		_buttonPosList.RemoveAt(_index);
		return _resultPos;
	}

	public void ChooseWrong()
	{
		// Re-enabled only when the reshuffle tweens complete.
		_bBtEnable = false;
		GuoBaoMusicManager.Instance.PlayMusic(MusicName.Lose);
		StartCoroutine(waitSecond(1f, delegate() {
			randomButtonPosition(true);
		}));
	}
	
	public void ChooseRight()
	{
		if (!_bBtEnable)
			return;
		_bBtEnable = false;

		GuoBaoMusicManager.Instance.PlayMusic(MusicName.Vectory);

		StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "ThreeCountry/Bingo.assetbundle", delegate(WWW loadFile) {
			AssetBundle _bundler = loadFile.assetBundle;
			GameObject _bingoPanel = Instantiate(_bundler.Load("Bingo", typeof(GameObject))) as GameObject;
			Util.SetTransform(_bingoPanel, GameObject.Find("UI Root"));
			_bingoPanel.SetActive(true);
			_tracker = FindObjectOfType<EasyAR.ImageTrackerBaseBehaviour>();
			// FindObjectOfType must find a tracker in the scene, or this line throws.
			_tracker.StopTrack();
			
			_bundler.Unload(false);
			
			StartCoroutine(waitSecond(3f, delegate() {
				_bingoPanel.SetActive(false);
				_bBtEnable = true;
				if (_succeedCallback != null)
				{
					_succeedCallback();

					// The animation plays only when a success callback was supplied.
					GameAnimationController _ga = FindObjectOfType<GameAnimationController>();
					if (_ga != null)
					{
						_ga.playAnimation("anim");
					}
				}
			}));
		}));
	}
	
	private IEnumerator waitSecond(float time, System.Action callback)
	{
		yield return new WaitForSeconds(time);
		callback();
	}

	/// <summary>
	/// Attaches the wrong-answer handler and shake animation to the button at this index.
	/// </summary>
	private void buttonLostListener(int index)
	{
		UIButton _bt = _buttonList[index];
		Transform _tr = _bt.transform;
		EventDelegate.Add(_bt.onClick, delegate() {
			if (!_bBtEnable)
				return;
			ChooseWrong();
			
			// Shakes around the Y captured at click: +12, -22, +18, -13, then back, 0.26 s in
			// total.
			float _posY = _tr.transform.localPosition.y;
			_tr.DOLocalMoveY(_posY + 12f, 0.05f, false).SetEase(Ease.Linear).OnComplete(delegate() {
				_tr.DOLocalMoveY(_posY - 22f, 0.08f, false).SetEase(Ease.Linear).OnComplete(delegate() {
					_tr.DOLocalMoveY(_posY + 18, 0.06f, false).SetEase(Ease.Linear).OnComplete(delegate() {
						_tr.DOLocalMoveY(_posY - 13, 0.04f, false).SetEase(Ease.Linear).OnComplete(delegate() {
							_tr.DOLocalMoveY(_posY, 0.03f, false).SetEase(Ease.Linear);
						});
					});
				});
			});
		});
	}

	#endregion
}
