/*
 * Holds a button's click handlers until a short press animation has run. A click sets the Animator
 * bool named by _animationName; after 0.5 s the bool is cleared, then ondelegateClickbtn (if set)
 * and onClick run.
 */
using UnityEngine;
using System.Collections;


[RequireComponent(typeof(Animator))] 
[RequireComponent(typeof(AnimationSounds))] 
[RequireComponent(typeof(UIButton))] 
public class O2AnimationButton:MonoBehaviour {

	public  OnDelegateClickBtn ondelegateClickbtn;
	public delegate void OnDelegateClickBtn();
	public EventDelegate onClick;
	
	private Animator _animator;
	public string _animationName = "click";

	
	void Start(){
		UIButton btn = GetComponent<UIButton> ();
		btn.onClick.Add (new EventDelegate (this.onBtnClick));
		_animator = GetComponent<Animator>();
	}


	private void onBtnClick(){
		Debug.Log ("onbtnClick");
		// Clicks made while the bool is still true are ignored, so repeated taps within 0.5 s fire
		// the handlers once.
		if (_animator.GetBool(_animationName))
			return;	
		_animator.SetBool(_animationName, true);
		StartCoroutine(doBtnBackClick());	
	}
	
	public IEnumerator doBtnBackClick()
	{
		Debug.Log ("dobtnbackclick");
		yield return new WaitForSeconds(0.5f);

		GetComponent<Animator>().SetBool(_animationName,false);
		if(ondelegateClickbtn!=null){
			Debug.Log("ondelegateClickbtn");
			ondelegateClickbtn.Invoke();
		}
		onClick.Execute ();
	}
	
}
