/*
 * Plays a button's click animation, then after half a second resets it and closes the panel that
 * holds the button.
 */
using UnityEngine;
using System.Collections;

public class GameBtnIsee : MonoBehaviour
{
	Animator _animator;

	void Start()
	{
		_animator = GetComponent<Animator>();
		if(_animator == null)
		{
			Debug.LogError("GameBtnIsee 加载在我知道了按钮上，需要有Animator");
		}
	}

	public void onClickIsee()
	{
		_animator.SetBool("click",true);
		StartCoroutine(doClickIsee());
	}

	IEnumerator doClickIsee()
	{
		yield return new WaitForSeconds(0.5f);
		_animator.SetBool("click",false);

		// A parent named infomation sits one level inside its panel, so the grandparent is closed
		// instead.
		if(gameObject.transform.parent.name.Equals("infomation"))
		{
			//爱上卡车的infomation有两层，需要注意关闭2层的问题
			GameMainUI.closePhotoPlane(gameObject.transform.parent.parent.gameObject);
		}else
		{
			GameMainUI.closePhotoPlane(gameObject.transform.parent.gameObject);
		}
	}
}
