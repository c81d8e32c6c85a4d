using UnityEngine;

/// <summary>
/// Creates the bubble game panel under the UI Root when this object starts.
/// </summary>
public class LoadBubblePanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GameObject obj = Instantiate(Resources.Load("uiprefabs/paopao/BubblePanel")) as GameObject;
        obj.transform.parent = GameObject.Find("UI Root").transform;
        // Reset scale after reparenting so the panel keeps its prefab size under the UI Root.
        obj.transform.localScale = Vector3.one;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
