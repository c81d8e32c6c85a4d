using UnityEngine;

public class ShuiJiaoPanel : MonoBehaviour {

    /// <summary>
    /// Declared but never assigned or read in this class; it stays null.
    /// </summary>
    private GameObject hulu;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

}
