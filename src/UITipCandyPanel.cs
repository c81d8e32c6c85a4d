/*
 * Destroys its own GameObject two seconds after each enable, so the tip removes itself after it is
 * shown.
 */
using UnityEngine;
using System.Collections;

public class UITipCandyPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnEnable()
	{
		WaitHide();
	}
	
	public void WaitHide()
	{
		StartCoroutine(waitForHide());
	}
	
	IEnumerator waitForHide()
	{
		yield return new WaitForSeconds(2f);
		
		Destroy(this.gameObject);
	}
}
