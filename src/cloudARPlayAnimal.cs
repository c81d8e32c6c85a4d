using UnityEngine;
using DG.Tweening;


/// <summary>
/// Holds empty hooks with the method names ShowWords, PlaySceneSounds and HideWords.
/// </summary>
public class cloudARPlayAnimal: MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowWords() {
	}
	public void PlaySceneSounds() {
	}

	public void HideWords() {
	}
}
