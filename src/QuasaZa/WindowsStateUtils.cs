/*
 * Minimizes or maximizes the application window through the Win32 ShowWindow call, using the
 * handle from User32API.GetCurrentWindowHandle. It works only on Windows, where user32.dll is
 * present.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

namespace QuasaZa
{
    public class WindowsStateUtils
    {
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);

        public void SetWindowMin()
        {
            IntPtr hwnd = User32API.GetCurrentWindowHandle();
            int showWindowMinimumType = 2; //参数1隐藏窗口  参数2最小化窗口  参数3最大化窗口  参数4回复小化的窗口
            ShowWindow(hwnd, showWindowMinimumType);
        }

        public void SetWindowMax()
        {
            IntPtr hwnd = User32API.GetCurrentWindowHandle();
            int showWindowMaximumType = 3; //参数1隐藏窗口  参数2最小化窗口  参数3最大化窗口  参数4回复小化的窗口
            ShowWindow(hwnd, showWindowMaximumType);
        }
    }
}
