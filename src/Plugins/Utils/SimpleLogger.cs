using UnityEngine;

namespace Plugins.Utils
{
    /// <summary>
    /// Writes the game's log through Unity's Debug.
    /// </summary>
    public class SimpleLogger
    {
        public static SimpleLogger instance = new SimpleLogger();

        /// <summary>
        /// Writes the text as it is; it may hold a "{0}" URL template.
        /// </summary>
        public void Info(string message)
        {
            Debug.Log(message);
        }

        public void Warning(string format, params object[] args)
        {
            Debug.LogWarning(string.Format(format, args));
        }

        public void Error(string format, params object[] args)
        {
            Debug.LogError(string.Format(format, args));
        }
    }
}
