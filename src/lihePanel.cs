/*
 * Closes this popup by destroying its GameObject when the sure button is clicked.
 */
using UnityEngine;

public class lihePanel : MonoBehaviour {
    public UISprite sure;
	void Start () {
        UIEventListener.Get(sure.gameObject).onClick = OnDestory;
	}

    private void OnDestory(GameObject go)
    {
        Destroy(this.gameObject);
    }
}
