/*
 * Logging wrappers that concatenate their string arguments and pass them to Unity's Debug log. The
 * Conditional attribute removes every call site unless UNITY_EDITOR is defined, so outside the
 * editor neither the logging nor the argument evaluation happens.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// 异常 信息显示
/// </summary>
namespace QuasaZa
{
    public class DebugHelper
    {
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void Log(params string[] msg)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < msg.Length; ++i)
            {
                sb.Append(msg[i]);
            }
            Debug.Log(sb.ToString());
        }
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void LogError(params string[] msg)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < msg.Length; ++i)
            {
                sb.Append(msg[i]);
            }
            Debug.LogError(sb.ToString());
        }
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void LogFormat(string format, params string[] msg)
        {
            // Arguments fill the format placeholders by position. A placeholder index beyond the
            // number of supplied arguments makes string.Format throw.
            Debug.Log(string.Format(format, msg));
        }
    }
}
