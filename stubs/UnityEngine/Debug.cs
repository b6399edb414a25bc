// Stand-in for Unity's UnityEngine.Debug: log lines go to the console and Application.logMessageReceived.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Write(LogType.Log, message);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(LogType.Log, string.Format(format, args));
        }

        internal static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            // Log and warning text goes to standard output and errors to standard error, instead
            // of Unity's Console and player log.
            if (type == LogType.Log || type == LogType.Warning)
            {
                System.Console.WriteLine(text);
            }
            else
            {
                System.Console.Error.WriteLine(text);
            }
            Application.RaiseLog(text, type);
        }
    }
}
