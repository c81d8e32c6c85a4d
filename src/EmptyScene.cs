/*
 * Frees unused assets on wake, then loads the RainDrop scene after a one-second wait.
 */
using UnityEngine;
using System.Collections;

public class EmptyScene : MonoBehaviour
{

	void Awake()
	{
		Resources.UnloadUnusedAssets();
	}

	void Start()
	{
		StartCoroutine(goScene());
	}

	IEnumerator goScene()
	{
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(SceneName.RainDrop);
	}
}
