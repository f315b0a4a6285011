/*
 * Declares P/Invoke bindings to user32 for finding, enabling, sizing, positioning, re-parenting
 * and activating windows. It also adds a wrapper that picks the correct SetWindowLong entry point
 * for the process's pointer size.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PrinterPreferences
{
    public static class User32Proxy
    {
        /// <summary>
        /// The fields use the default sequential layout in left, top, right, bottom order, matching
        /// the native RECT of four 32-bit integers, so GetWindowRect can fill it through its out
        /// parameter.
        /// </summary>
        public struct RECT
        {
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;
        }


        [DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        [DllImport("user32.dll")]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int count);

        /// <summary>
        /// With SetLastError = true, Marshal.GetLastWin32Error returns the failure code after a
        /// failed call. Declarations without this setting do not keep that code.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetActiveWindow(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool GetWindowRect(IntPtr hwnd, out RECT lpRect);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr handle);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

        /// <summary>
        /// This is private and is reached only through SetWindowLongPtr below, which uses it in
        /// 32-bit processes.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        static extern int SetWindowLong32(HandleRef hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
        static extern IntPtr SetWindowLongPtr64(HandleRef hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr GetWindow(IntPtr hWnd, GetWindowType uCmd);

        /// <summary>
        /// The numbers match the native GW_ constants that GetWindow expects in its uCmd argument.
        /// </summary>
        public enum GetWindowType : uint
        {
            GW_HWNDFIRST = 0,
            GW_HWNDLAST = 1,
            GW_HWNDNEXT = 2,
            GW_HWNDPREV = 3,
            GW_OWNER = 4,
            GW_CHILD = 5,
            GW_ENABLEDPOPUP = 6,
        }

        /// <summary>
        /// IntPtr.Size is 8 in a 64-bit process, where user32 exports SetWindowLongPtr. In a 32-bit
        /// process it is 4, and only SetWindowLong exists there, so the pointer is narrowed with
        /// ToInt32, which fits at that size. The int result is then widened back into an IntPtr.
        /// </summary>
        public static IntPtr SetWindowLongPtr(HandleRef hWnd, int nIndex, IntPtr dwNewLong)
        {
            if (IntPtr.Size == 8)
            {
                return SetWindowLongPtr64(hWnd, nIndex, dwNewLong);
            }
            else
            {
                return new IntPtr(SetWindowLong32(hWnd, nIndex, dwNewLong.ToInt32()));
            }
        }
    }
}
