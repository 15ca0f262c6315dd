/// <summary>
/// Other values kept for the app session.
/// </summary>
public static class global_otherVals
{
    public static int dudeMatVal; //выбранная текстура рэгдоллов

    public static void Set_dudeMatVal(int i) {
        dudeMatVal = i;
    }
}
