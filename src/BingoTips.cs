/*
 * Each time this object is enabled, it grows from one tenth of its size to full size over half a
 * second.
 */
using UnityEngine;
using DG.Tweening;

public class BingoTips : MonoBehaviour {


    public GameObject bingoTexture;

    void Start()
    {
    }

    void Update()
    {

    }

    void OnEnable()
    {
        transform.localScale = Vector3.one * 0.1f;
        transform.DOScale(Vector3.one, 0.5f);
    }

}
