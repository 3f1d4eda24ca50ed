using System;
using System.Runtime.InteropServices;

namespace JcControl
{
    public static class Win32
    {
        public enum WM
        {
            PRINTCLIENT = 0x0318
        }

        public enum PRF
        {
            CLIENT = 0x4
        }

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
