using UnityEngine;

/// <summary>
/// Plays a spawn sound once when the object appears, if sound is on.
/// </summary>
public class Sound_spawn_items : MonoBehaviour
{

    AudioSource audSource;
    public AudioClip audClip;

    // Start is called before the first frame update
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();

        if (staticSettingsHolder.Get_SoundStatus())
        {
            audSource.PlayOneShot(audClip);
        }        
    }

}
