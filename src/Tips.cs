/*
 * Lets a UI element remove its own GameObject through close.
 */
using UnityEngine;

public class Tips : MonoBehaviour {

	public void close () {
		Destroy (this.gameObject);
	}
}
