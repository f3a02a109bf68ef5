// Stand-in for the Unity engine: only what src/, the example and the tests use.
using System;

namespace UnityEngine
{
    public class MonoBehaviour { }
    public class Mesh { }
    public class Material { }
    public class Shader { }

    public static class Application
    {
        /// <summary>
        /// The build's version name; settable here, since there are no player settings.
        /// </summary>
        public static string version = string.Empty;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }
}
