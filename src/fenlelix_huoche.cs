/*
 * Shows or hides the child named diaogou, which Start finds once. Both methods skip the toggle
 * while the field is unset or the object has been destroyed, and they log either way.
 */
using UnityEngine;

public class fenlelix_huoche : MonoBehaviour
{

    private GameObject _diaoSheng;

    // Use this for initialization
    void Start()
    {
        _diaoSheng = transform.FindChild("diaogou").gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void hideDiaosheng()
    {
        if (_diaoSheng)
        {
            _diaoSheng.SetActive(false);
        }
        Debug.Log("hide diaosheng");
    }


    public void showDiaosheng()
    {
        Debug.Log("show diaosheng");
        if (_diaoSheng)
        {
            _diaoSheng.SetActive(true);
        }
    }
}
