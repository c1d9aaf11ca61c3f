/*
 * Wraps the Windows user32 GetActiveWindow call, giving the handle of the active window attached
 * to the calling thread's message queue.
 */
using System;
using System.Runtime.InteropServices;

namespace QuasaZa
{
    public class User32API
    {
        [DllImport("user32.dll", EntryPoint = "GetActiveWindow")]
        private static extern IntPtr GetActiveWindow();

        /// <summary>
        /// 获取当前窗口句柄
        /// </summary>
        public static IntPtr GetCurrentWindowHandle()
        {
            return GetActiveWindow();
        }
    }
}
