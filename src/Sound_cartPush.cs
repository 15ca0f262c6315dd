/*
 * When called, plays the cart-push clip once through this object's AudioSource, unless sound is
 * switched off in the global settings.
 */
using UnityEngine;

public class Sound_cartPush : MonoBehaviour
{
    AudioSource audSource;
    public AudioClip cartPush;

    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();
    }

    public void Play_cartPush()
    {

        bool soundStatus = staticSettingsHolder.Get_SoundStatus();

        if (soundStatus)
        {
            audSource.PlayOneShot(cartPush);
        }
    }
}
