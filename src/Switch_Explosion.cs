/*
 * Keeps a settings label in step with the global explosion level. Start shows the current level;
 * the button handler steps the level up or down, the holder wrapping it between 1 and 4, then
 * reads it back to refresh the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Switch_Explosion : MonoBehaviour
{
    public Text explosion_value_text;
    string status1;
    string status2;
    string status3;
    string status4;

    // Start is called before the first frame update
    void Start()
    {
        status1 = "1";
        status2 = "2";
        status3 = "3";
        status4 = "4";
        Initialize_values();
    }

    public void Button_Explosion_Change(bool increase) {

        if (increase)
        {
            staticSettingsHolder.IncreaseExplosion();
        }
        else {
            staticSettingsHolder.DecreaseExplosion();
        }

        int exp_Value = staticSettingsHolder.Get_ExplosionValue();

        // The value is read back from the holder, so the wrapping lives in one place: decreasing
        // from 1 gives 4, and the label shows "4".
        switch (exp_Value)
        {
            case 1:
                explosion_value_text.text = status1;
                break;
            case 2:
                explosion_value_text.text = status2;
                break;
            case 3:
                explosion_value_text.text = status3;
                break;
            case 4:
                explosion_value_text.text = status4;
                break;
            // Any level outside 1 to 4 leaves the label showing its previous text.
            default:
                break;
        }
    }

    void Initialize_values() {
        int exp_Value = staticSettingsHolder.Get_ExplosionValue();

        switch (exp_Value)
        {
            case 1:
                explosion_value_text.text = status1;
                break;
            case 2:
                explosion_value_text.text = status2;
                break;
            case 3:
                explosion_value_text.text = status3;
                break;
            case 4:
                explosion_value_text.text = status4;
                break;
            default:
                break;
        }
    }

}
