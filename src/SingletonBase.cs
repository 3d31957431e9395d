/// <summary>
/// Plain singleton, made on the first call.
/// </summary>
public class SingletonBase<T> where T : new()
{
    private static T instance;

    public static T GetInstance()
    {
        if (instance == null)
        {
            instance = new T();
        }
        return instance;
    }
}
