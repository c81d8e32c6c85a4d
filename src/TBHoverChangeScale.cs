/*
 * Scales the object by hoverScaleFactor on hover enter, e.g. 1.5 turns (1,1,1) into (1.5,1.5,1.5),
 * and restores the Start-time scale on any other phase.
 */
using UnityEngine;

public class TBHoverChangeScale : MonoBehaviour {
	public float hoverScaleFactor = 1.5F;  
	private Vector3 originalScale = Vector3.one;  
	
	void Start () {  
		originalScale = transform.localScale;  
	}  

	void OnFingerHover(FingerHoverEvent e)  
	{  
		if (e.Phase == FingerHoverPhase.Enter) {  
			transform.localScale = hoverScaleFactor * originalScale;  
		}else {  
			transform.localScale = originalScale;  
		}  
	}  
}
