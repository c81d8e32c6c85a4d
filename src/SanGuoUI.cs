/*
 * Tracks the one UI prefab instance currently shown and its name; Instance looks it up on a scene
 * object named SanGuoUI.
 */
using UnityEngine;

public class SanGuoUI : MonoBehaviour {
	
	private static SanGuoUI _instance;

	public GameObject CurrentPrefb;

	public string PrefbName;

	private UIAtlas[] _atlasList = new UIAtlas[4];

	public static SanGuoUI Instance 
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.Find("SanGuoUI").GetComponent<SanGuoUI>();
			}
			return _instance;
		}
	}

	public void ChangeCurrentPrefb(GameObject prefb, string name){
		// Passing a different object destroys the old one; passing the current object again keeps
		// the old name.
		if (CurrentPrefb != prefb) {
			Destroy(CurrentPrefb);
			CurrentPrefb = prefb;
			PrefbName = name;
		}
	}

	public bool HadPrefb(string name){
		// Compares by name only, so it matches after resetPrefabName only for an empty name.
		if (PrefbName != name) {
			return false;
		} else {
			return true;
		}
	}

	public void resetPrefabName(){
		PrefbName = string.Empty;
	}
}
