/*
 * As soon as the object starts, plays one randomly chosen explosion clip if sound is enabled; the
 * exclusive upper bound of Random.Range keeps the index within the array.
 */
using UnityEngine;

public class Sound_explosion_play : MonoBehaviour
{
    AudioSource audSource;
    public AudioClip[] boomSounds;

    // Start is called before the first frame update
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();
        SoundBoomPlay();
    }

    void SoundBoomPlay()
    {
        if (staticSettingsHolder.Get_SoundStatus())
        {
            int soundIndex = Random.Range(0, boomSounds.Length);
            audSource.PlayOneShot(boomSounds[soundIndex]);
        }
    }

}
