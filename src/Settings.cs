/// <summary>
/// Static holder of one process-wide flag, isBuy, which starts false until code sets it.
/// </summary>
public static class Settings
{
    public static bool isBuy = false;
}
