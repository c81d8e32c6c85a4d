
/// <summary>
/// The app's logger; MyDebug does the logging.
/// </summary>
public class Log
{
    public static void Debug(object message)
    {
        MyDebug.Log(message);
    }

    public static void Error(object message)
    {
        MyDebug.LogError(message);
    }
}
