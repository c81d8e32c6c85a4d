/*
 * Reveals four child objects named qizi1 to qizi4 one per second, in that order, starting
 * immediately.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BookOne_qizi : MonoBehaviour
{

    List<GameObject> _qizi1=new List<GameObject>();

	// Use this for initialization
	void Start () {
        _qizi1.Add(transform.FindChild("qizi1").gameObject);
        _qizi1.Add(transform.FindChild("qizi2").gameObject);
        _qizi1.Add(transform.FindChild("qizi3").gameObject);
        _qizi1.Add(transform.FindChild("qizi4").gameObject);

        InvokeRepeating("showQiZi", 0, 1);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}


    void showQiZi()
    {
        if (_qizi1.Count <= 0)
        {
            // With the list empty, the fifth call, one second after the last reveal, cancels every
            // Invoke on this component.
            CancelInvoke();
            return;
        }
        GameObject go = _qizi1[0];
        go.SetActive(true);
        _qizi1.RemoveAt(0);
    }
}
