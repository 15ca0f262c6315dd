/*
 * Single-clip variant: on each new collision faster than the border, and only while sound is
 * enabled, plays the one assigned clip through this object's AudioSource.
 */
using UnityEngine;

public class Sound_items_hit_v2_oneSound : MonoBehaviour
{

    AudioSource audSource;
    public AudioClip audClip;
    public float rb_velocity_difference_border = 10;

    // Start is called before the first frame update
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if ((collision.relativeVelocity.magnitude > rb_velocity_difference_border) && (staticSettingsHolder.Get_SoundStatus()))
            audSource.PlayOneShot(audClip);
    }
}
