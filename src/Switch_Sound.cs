/*
 * Shows On or Off for the global sound flag: Start displays the current state, and the button
 * toggles the flag and then displays the new state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Switch_Sound : MonoBehaviour
{
    public Text sound_status_text;
    string status1;
    string status2;

    // Start is called before the first frame update
    void Start()
    {
        status1 = "On";
        status2 = "Off";
        Initialize_values();
    }

    public void Button_Sound_Switch() {
        staticSettingsHolder.Change_SoundStatus();

        // The flag is read back after toggling, so the label shows the state now stored rather
        // than the one from before the click.
        bool sound_status = staticSettingsHolder.Get_SoundStatus();

        if (sound_status)
        {
            sound_status_text.text = status1;
        }
        else {
            sound_status_text.text = status2;
        }
    }

    void Initialize_values() {
        bool sound_status = staticSettingsHolder.Get_SoundStatus();

        if (sound_status)
        {
            sound_status_text.text = status1;
        }
        else
        {
            sound_status_text.text = status2;
        }
    }
}
