/*
 * Returns to the main scene with GameManager.isWanYiWan set, from either the Anchor/closeBtn click
 * or the Escape key.
 */
using UnityEngine;

public class UIMallPanel : MonoBehaviour {

	public Texture tex;

	void OnCloseBtn(GameObject go)
	{
		GameManager.isWanYiWan = true;
		Application.LoadLevel(SceneName.Main);
	}

	void Start()
	{
		UIEventListener.Get(transform.FindChild("Anchor/closeBtn").gameObject).onClick = OnCloseBtn;
	}

	void Update()
	{

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			OnCloseBtn(null);
		}
	}
}
