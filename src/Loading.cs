/*
 * Waits two seconds, then opens the Fenlelix scene if the saved FenleLix_UnLock value is 1, and
 * otherwise opens BarCodeScanner.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{

	// Use this for initialization
	void Start () 
    {
        StartCoroutine(load());
	}
	
    IEnumerator load()
    {
        yield return new WaitForSeconds(2);

        if(Util.GetInt(Constance.FenleLix_UnLock)!=1)
        Application.LoadLevel(SceneName.BarCodeScanner);
        else
            Application.LoadLevel(SceneName.Fenlelix);
    }
}
