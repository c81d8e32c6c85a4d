/*
 * Slides the Radial object's main texture offset along Y between 0.5 and 0, at 2 units per second.
 * Start sets Playing and UV_Move then flips it, so it begins false, and with Offset_Y at 0.5
 * nothing moves until the next toggle.
 */
using UnityEngine;
using UnityEngine.UI;


public class UVChange : MonoBehaviour
{
    public GameObject Radial;
	public bool Playing;
    public Text Radial_Button;
	public float Offset_Y = 0.5f ;

	void Start ()
	{
				Playing = true;
				UV_Move ();
		}

	public void UV_Move ()
	{
				if (Playing == true) {
			Playing = false;
				} else {
						Playing = true;
				}
		}

    private void OnGUI()
    {
      
    }

	void Update ()
	{
//		UV动画部分
		if (Playing) {
			if (0f < Offset_Y) {
				
				Offset_Y -= Time.deltaTime * 2f;
				Radial.GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2  (0f, Offset_Y));
			} 
		} 
		else {
			if (Offset_Y < 0.5f) {
				Offset_Y += Time.deltaTime * 2f;
				Radial.GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2 (0f, Offset_Y));
			}
		}
	
	}

}
