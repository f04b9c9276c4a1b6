// Stand-in for CommonLang, the engine's collection and logging library, which no registry serves:
// only what CheckConfigModule calls.
namespace CommonLang
{
    public class HashMap<K, V> : Dictionary<K, V> { }
}

namespace CommonLang.Log
{
    public static class Log
    {
        public class Logger
        {
            public void Error(string msg)
            {
                Console.Out.WriteLine(msg);
            }
        }
    }

    public static class LoggerFactory
    {
        public static Log.Logger GetDefLogger()
        {
            return new Log.Logger();
        }
    }
}
