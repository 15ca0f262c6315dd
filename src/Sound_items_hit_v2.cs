/*
 * Whenever a collision starts with a relative speed above the border, plays a random impact clip
 * from this object's AudioSource, provided sound is enabled in the global settings.
 */
using UnityEngine;

public class Sound_items_hit_v2 : MonoBehaviour
{
    AudioSource audSource;
    public AudioClip[] audClips;
    public float rb_velocity_difference_border = 10;

    // Start is called before the first frame update
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.relativeVelocity.magnitude > rb_velocity_difference_border)
            SoundImpactPlay();
    }

    void SoundImpactPlay()
    {
        if (staticSettingsHolder.Get_SoundStatus())
        {
            int soundIndex = Random.Range(0, audClips.Length);
            audSource.PlayOneShot(audClips[soundIndex]);
        }
    }
}
