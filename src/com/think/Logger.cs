/*
 * Static logging wrapper over Unity's Debug that passes a message on only when its level flag is
 * set. Static bools start false, so nothing is logged until a flag is switched on.
 */
using UnityEngine;

namespace com.think
{
    /// <summary>
    /// 日志：各级别可分别打开。
    /// </summary>
    public class Logger
    {
        public static bool handleLog;
        public static bool handleInfo;
        public static bool handleWarning;
        public static bool handleError;
        public static bool handleException;

        public static void Log(string message)
        {
            if (handleLog)
            {
                Debug.Log(message);
            }
        }

        public static void Error(string message)
        {
            if (handleError)
            {
                Debug.LogError(message);
            }
        }
    }
}
