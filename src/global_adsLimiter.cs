/// <summary>
/// Static values last for the app session. Nothing here resets them.
/// </summary>
public static class global_adsLimiter
{
    public static bool firstPass = true; //самый первый показ рекламы
    public static int adsCountSummary = 4; //сколько рекламных показов еще возможно
}
