/*
 * Shows or hides an assigned plane model and plays a clip loaded from Resources through an
 * assigned AudioSource; the methods are independent.
 */
using UnityEngine;

/// <summary>
/// 控制飞机
/// </summary>
public class CCPlaneManager : MonoBehaviour
{

    public GameObject plane_model;
    public AudioSource _audio;

    public void showPlane()
    {
        plane_model.SetActive(true);
    }

    public void hidePlane()
    {
        plane_model.SetActive(false);
    }

    public void playDunxia()
    {
        _audio.clip = Resources.Load("sounds/audio/dunxia", typeof(AudioClip)) as AudioClip;
        _audio.Play();
    }



}
