using UnityEngine;

public class startSound_player : MonoBehaviour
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
