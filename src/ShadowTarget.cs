using UnityEngine;

/// <summary>
/// Holds no logic and serves only as a component marker.
/// </summary>
public class ShadowTarget : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
