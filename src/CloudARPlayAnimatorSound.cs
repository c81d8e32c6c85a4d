/*
 * Both methods ignore soundName and replay the attached AudioSource's current clip.
 */
using UnityEngine;

public class CloudARPlayAnimatorSound : MonoBehaviour {
    
    public void OnPlaySound(string soundName)
    {
        audio.Play();
    }
    public void playSoundByName(string soundName)
    {
        audio.Play();
    }
}
