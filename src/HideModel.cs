/*
 * Hides all direct children at start, and showAllChild shows or hides them together.
 */
using UnityEngine;

public class HideModel : MonoBehaviour {

	void Start () {
		showAllChild (false);
	}

	void Update () {
	
	}
	public void showAllChild(bool isShow)
	{
		foreach(Transform item in transform)
		{
			item.gameObject.SetActive(isShow);
		}
	}
}
