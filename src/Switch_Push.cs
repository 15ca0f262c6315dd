/*
 * Same pattern for the push-strength level: Start labels the current value, and the button steps
 * it through the holder, which wraps between 1 and 3, then relabels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Switch_Push : MonoBehaviour
{
    public Text push_status_text;
    string status1;
    string status2;
    string status3;

    // Start is called before the first frame update
    void Start()
    {
        status1 = "1";
        status2 = "2";
        status3 = "3";
        Initialize_values();
    }

    public void Button_Push_Change(bool increase) {

        if (increase)
        {
            staticSettingsHolder.IncreasePush();
        }
        else {
            staticSettingsHolder.DecreasePush();
        }

        // Increasing from 3 wraps to 1, so the label changes from "3" to "1".
        int push_Value = staticSettingsHolder.Get_PushValue();

        switch (push_Value)
        {
            case 1:
                push_status_text.text = status1;
                break;
            case 2:
                push_status_text.text = status2;
                break;
            case 3:
                push_status_text.text = status3;
                break;
            // Values outside 1 to 3 keep the old label text.
            default:
                break;
        }
    }

    /// <summary>
    /// Runs from Start after the status strings are set, so the label matches the shared static
    /// value even after the scene is reloaded.
    /// </summary>
    void Initialize_values() {
        int push_Value = staticSettingsHolder.Get_PushValue();

        switch (push_Value)
        {
            case 1:
                push_status_text.text = status1;
                break;
            case 2:
                push_status_text.text = status2;
                break;
            case 3:
                push_status_text.text = status3;
                break;
            default:
                break;
        }
    }

}
