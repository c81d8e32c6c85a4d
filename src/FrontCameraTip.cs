/*
 * A singleton tip panel built from a Resources prefab under "UI Root". Init stores a callback, and
 * Close runs it, saves the toggle state and destroys the panel.
 */
using UnityEngine;

public class FrontCameraTip : MonoBehaviour {

	private static FrontCameraTip _instace;

	public UIToggle Toggle;
	public UIButton Button;

	private bool _isToggle;

	private System.Action _callback;

	public static FrontCameraTip Instance(){
		if (_instace == null) {
			GameObject prefab = Resources.Load<GameObject> ("uiprefabs/FrontCameraTip");

			GameObject go = Utils.AddChild (prefab, GameObject.Find("UI Root").gameObject);

			_instace = go.GetComponent<FrontCameraTip> ();
		}

		return _instace;
	}

	void Awake(){
		
		// The button only closes the panel. The callback runs from Close.
		EventDelegate.Add (Button.onClick, () => {
			Close();
		});
	}

	/// <summary>
	/// Init the specified callback.
	/// </summary>
	/// <param name="callback">Callback.</param>
	public void Init(System.Action callback){
		_callback = callback;
	}

	public void Close(){
		if (_callback != null) {
			_callback.Invoke ();
		}

		saveSet ();

		// Unity's overloaded null check treats the destroyed panel as null, so the next Instance
		// call builds a new one.
		Destroy (gameObject);
	}

	private void saveSet(){
		// Stores 0 when the toggle is checked and 1 otherwise, under the key "FrontCameraTip".
		PlayerPrefs.SetInt ("FrontCameraTip", Toggle.value ? 0 : 1);
	}

}
