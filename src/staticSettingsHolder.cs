/*
 * Settings shared by every scene through static fields: a sound on/off flag, a push level cycling
 * 1 to 3 and an explosion level cycling 1 to 4. Increase and decrease wrap at the ends, and the
 * Formatted getters turn each level into a force multiplier for the spawner and the bombs.
 */
using UnityEngine;

public static class staticSettingsHolder
{
    static bool Sound_status = true;
    static int Push_power = 2;
    public static int Explosion_power = 2;
    public static int map_selected;

    public static void Change_SoundStatus() {
        Sound_status = !Sound_status;
    }
    public static bool Get_SoundStatus() {
        return Sound_status;
    }

    //возвращает число, отвечающее за выбор силы
    public static int Get_PushValue() {
        return Push_power;
    }
    //возвращает число, отвечающее за выбор силы для функции
    public static float Get_PushValue_Formatted()
    {
        int pushValue = Get_PushValue();

        float funcValue = 0;

        // Levels 1, 2 and 3 map to 0.5, 1.0 and 1.5; any other value falls through to 0, which
        // zeroes every push.
        switch (pushValue)
        {
            case 1:
                funcValue = 0.5f;
                break;
            case 2:
                funcValue = 1.0f;
                break;
            case 3:
                funcValue = 1.5f;
                break;
            default:
                break;
        }

        return funcValue;
    }

    public static void IncreasePush() {
        // The field is private, starts at 2 and is only changed by these wrapping steps, so it
        // stays within 1 to 3.
        if (Push_power == 3)
        {
            Push_power = 1;
        }
        else {
            Push_power++;
        }
    }
    
    public static void DecreasePush()
    {
        if (Push_power == 1)
        {
            Push_power = 3;
        }
        else
        {
            Push_power--;
        }

    }

    //возвращает число, отвечающее за выбор взрыва
    public static int Get_ExplosionValue()
    {
        return Explosion_power;
    }
    //Форматированное возвращение для функции взрыва (возвращает множитель)
    public static float Get_ExpValue_Formatted() {

        int expValue = Get_ExplosionValue();

        float funcValue = 0;

        // Level 4 gives 2.0, doubling a bomb's force. Explosion_power is public, so a value set
        // outside 1 to 4 elsewhere yields 0.
        switch (expValue)
        {
            case 1:
                funcValue = 0.5f;
                break;
            case 2:
                funcValue = 1.0f;
                break;
            case 3:
                funcValue = 1.5f;
                break;
            case 4:
                funcValue = 2.0f;
                break;
            default:
                break;
        }
        return funcValue;
    }

    public static void IncreaseExplosion()
    {
        if (Explosion_power == 4)
        {
            Explosion_power = 1;
        }
        else
        {
            Explosion_power++;
        }
    }

    public static void DecreaseExplosion()
    {
        if (Explosion_power == 1)
        {
            Explosion_power = 4;
        }
        else
        {
            Explosion_power--;
        }

    }
}
