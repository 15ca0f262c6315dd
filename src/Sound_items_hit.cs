/*
 * Every frame, compares this Rigidbody's speed with the previous frame's speed, and plays a random
 * impact clip when the change exceeds the border while sound is enabled.
 */
using UnityEngine;

public class Sound_items_hit : MonoBehaviour
{
    Rigidbody rb;
    public float rb_velocity_current;
    float rb_velocity_lastFrame;

    AudioSource audSource;
    public AudioClip[] audClips;

    public float rb_velocity_difference_border = 10;

    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody>();
        audSource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        CountVelocity();
    }

    void SoundImpactPlay() {
        if (staticSettingsHolder.Get_SoundStatus()) {
            int soundIndex = Random.Range(0, audClips.Length);
            audSource.PlayOneShot(audClips[soundIndex]);
        }
    }

    void CountVelocity() {
        rb_velocity_current = rb.velocity.magnitude;

        // This compares speeds, not velocity vectors: a drop from 12 to 1 gives 11, which is above
        // the default 10, so a clip plays, but a bounce that keeps the same speed plays nothing.
        float rb_velocity_difference = Mathf.Abs(rb_velocity_current - rb_velocity_lastFrame);

        if (rb_velocity_difference > rb_velocity_difference_border) {
            SoundImpactPlay();
        }

        rb_velocity_lastFrame = rb_velocity_current;
    }
}
