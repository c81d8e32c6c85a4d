/*
 * Steps an Animator through numbered actions. Each playAniamtion call sets the integer "actId" to
 * the next value from 1 to _haveActCount. Update sets it back to 0 once a non-idle state has
 * passed 90% of its normalized time. When _isSetName is set, actions 1 to 4 also show a fight name
 * pair on the main UI.
 */
using UnityEngine;

public class bookOne_GameD : MonoBehaviour {

	private int _actId;

	private Animator _animator;

	public bool _isSetName = false;
	public int _haveActCount;

	private GuoBaoARGameMain _gameMainUI;
	// Use this for initialization
	void Start () {
		_animator = this.GetComponent<Animator> ();
		_gameMainUI = FindObjectOfType<GuoBaoARGameMain> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Requires that Start found an Animator on this object.
		if (!_animator.GetCurrentAnimatorStateInfo (0).IsName("idle")) {
			if (_animator.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.9f) {

				_animator.SetInteger ("actId", 0);
			}
		}

	}


	public void playAniamtion(){
		if (_animator != null) {
			
			// With _haveActCount 3, successive calls give 1, 2, 3, 1. With 0, every call gives 1.
			if (_actId >= _haveActCount) {
				_actId = 0;
			}
			_actId++;
			setName ();
			
			_animator.SetInteger ("actId", _actId);
		}
	}


	void setName(){
		if (_isSetName && _gameMainUI != null) {
			if (_actId == 1) {
				_gameMainUI.setFightName ("Card_ChengLiuXiang", "Card_HaiShaWang","haishawang");
			} else 	if (_actId == 2) {
				_gameMainUI.setFightName ("Card_ChengLiuXiang", "Card_MoDongWang","modongwang");
			} else 	if (_actId == 3) {
				_gameMainUI.setFightName ("Card_ChengLiuXiang", "Card_BaoLieWang","baoliewang");
			}else 	if (_actId == 4) {
				_gameMainUI.setFightName ("Card_ChengLiuXiang", "Card_JingBaWang","jinbiaowang");
			}
		}
		
	}
}
