/// <summary>
/// Shared ad status for the app session: once ads are set up or failed to load, they are not set up
/// again until Set_AdApp_UNInitialized.
/// </summary>
public static class globalAdsStatus
{
    static bool AdApp_status = false; //реклама уже запущена или была ошибка загрузки
    public static bool isAdWasShown = false; //реклама была показана

    public static bool GetAdApp_Status() {
        return AdApp_status;
    }
    public static void Set_AdApp_Initialized() {
        AdApp_status = true;
    }
    public static void Set_AdApp_InitFail() {
        AdApp_status = true;
    }
    public static void Set_AdApp_UNInitialized() {
        AdApp_status = false;
    }
}
