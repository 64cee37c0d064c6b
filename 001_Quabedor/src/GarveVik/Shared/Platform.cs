using System;
using System.Runtime.InteropServices;

namespace GarveVik.Shared
{
    /// <summary>
    /// AnimateWindow API通过特效方式显示或隐藏窗口。
    /// </summary>
    public enum AnimateWindowStyles
    {
        /// <summary>
        /// The window slides to the right. Use when animating a window from left to right.
        /// </summary>
        AW_HOR_POSITIVE = 0x00000001,
        /// <summary>
        /// The window slides to the left. Use when animating a window from right to left.
        /// </summary>
        AW_HOR_NEGATIVE = 0x00000002,
        /// <summary>
        /// The window slides down. Use when animating a window from top to bottom.
        /// </summary>
        AW_VER_POSITIVE = 0x00000004,
        /// <summary>
        /// The window slides up. Use when animating a window from bottom to top.
        /// </summary>
        AW_VER_NEGATIVE = 0x00000008,
        /// <summary>
        /// Makes the window appear to collapse inward if AW_HIDE is used or expand outward if the AW_HIDE is not used.
        /// The various direction flags have no effect.
        /// </summary>
        AW_CENTER = 0x00000010,
        /// <summary>
        /// Hides the window. By default, the window is shown.
        /// </summary>
        AW_HIDE = 0x00010000,
        /// <summary>
        /// Activates the window.
        /// </summary>
        AW_ACTIVATE = 0x00020000,
        /// <summary>
        /// Uses slide animation. By default, roll animation is used.
        /// </summary>
        AW_SLIDE = 0x00040000,
        /// <summary>
        /// 实现淡入淡出效果。当使用此标记时，忽略其他的标记。
        /// </summary>
        AW_BLEND = 0x00080000
    }

    /// <summary>
    /// Window messages dealing with buttons
    /// </summary>
    /// <remarks>
    /// <para>These messages are sent to a button control by its parent window</para>
    /// <para>These messages are only valid for buttons created with one of the following styles: BS_3STATE, BS_AUTO3STATE, BS_AUTOCHECKBOX, BS_AUTORADIOBUTTON, BS_CHECKBOX, BS_RADIOBUTTON</para>
    ///<para>Source: http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/commctls/button/messages.asp </para>
    /// </remarks>
    public enum ButtonMessages : uint
    {
        /// <summary>
        /// Values must match the Win32 button message codes, since they are sent as raw numbers
        /// through SendMessage.
        /// </summary>
        BM_GETCHECK = 0x00F0,
        BM_SETCHECK = 0x00F1,
        BM_GETSTATE = 0x00F2,
        BM_SETSTATE = 0x00F3,
        BM_SETSTYLE = 0x00F4,
        BM_CLICK = 0x00F5,
        BM_GETIMAGE = 0x00F6,
        BM_SETIMAGE = 0x00F7
    }

    /// <summary>
    /// Notifications a button sends to its parent control
    /// </summary>
    public enum ButtonNotification : uint
    {
        BN_CLICKED = 0,
        BN_PAINT = 1,
        BN_HILITE = 2,
        BN_UNHILITE = 3,
        BN_DISABLE = 4,
        BN_DOUBLECLICKED = 5,

        /// <summary>
        /// Aliases share values with the earlier names, so a switch over this enum cannot list
        /// both.
        /// </summary>
        BN_PUSHED = BN_HILITE,
        BN_UNPUSHED = BN_UNHILITE,
        BN_DBLCLK = BN_DOUBLECLICKED,

        BN_SETFOCUS = 6,
        BN_KILLFOCUS = 7
    }

    /// <summary>
    /// Button control styles
    /// </summary>
    public enum ButtonStyles : uint
    {
        BS_PUSHBUTTON = 0x00000000,
        BS_DEFPUSHBUTTON = 0x00000001,
        BS_CHECKBOX = 0x00000002,
        BS_AUTOCHECKBOX = 0x00000003,
        BS_RADIOBUTTON = 0x00000004,
        BS_3STATE = 0x00000005,
        BS_AUTO3STATE = 0x00000006,
        BS_GROUPBOX = 0x00000007,
        BS_USERBUTTON = 0x00000008,
        BS_AUTORADIOBUTTON = 0x00000009,
        BS_OWNERDRAW = 0x0000000B,

        BS_LEFTTEXT = 0x00000020,
        /// <summary>
        /// BS_TEXT is zero and cannot be tested with a bitwise check; it means none of the image
        /// styles is set.
        /// </summary>
        BS_TEXT = 0x00000000,
        BS_ICON = 0x00000040,
        BS_BITMAP = 0x00000080,
        BS_LEFT = 0x00000100,
        BS_RIGHT = 0x00000200,
        /// <summary>
        /// Alignment values are two-bit fields: BS_CENTER is BS_LEFT and BS_RIGHT together, and
        /// BS_VCENTER is BS_TOP and BS_BOTTOM together.
        /// </summary>
        BS_CENTER = 0x00000300,
        BS_TOP = 0x00000400,
        BS_BOTTOM = 0x00000800,
        BS_VCENTER = 0x00000C00,
        BS_PUSHLIKE = 0x00001000,
        BS_MULTILINE = 0x00002000,
        BS_NOTIFY = 0x00004000,
        BS_FLAT = 0x00008000,

        /// <summary>
        /// Shares a value with BS_LEFTTEXT, so the two cannot be told apart once combined.
        /// </summary>
        BS_RIGHTBUTTON = 0x00000020,
    }

    /// <summary>
    /// ShowWindow API控制窗口的显示方式。
    /// </summary>
    public enum ShowWindowStyles : short
    {
        /// <summary>
        /// Hides the window and activates another window.
        /// </summary>
        SW_HIDE = 0,
        /// <summary>
        /// Activates and displays a window. If the window is minimized or 
        /// maximized, the system restores it to its original size and position.
        /// An application should specify this flag when displaying the window 
        /// for the first time.
        /// </summary>
        SW_SHOWNORMAL = 1,
        /// <summary>
        /// Same as SW_SHOWNORMAL.
        /// </summary>
        SW_NORMAL = 1,
        /// <summary>
        /// Activates the window and displays it as a maximized window.
        /// </summary>       
        SW_SHOWMAXIMIZED = 3,
        /// <summary>
        /// Activates the window and displays it as a maximized window.
        /// </summary>
        SW_MAXIMIZE = 3,
        /// <summary>
        /// Displays a window in its most recent size and position. This value 
        /// is similar to the SW_SHOWNORMAL, except the window is not activated.
        /// </summary>
        SW_SHOWNOACTIVATE = 4,
        /// <summary>
        /// Activates the window and displays it in its current size and position. 
        /// </summary>
        SW_SHOW = 5,
        /// <summary>
        /// Minimizes the specified window and activates the next top-level 
        /// window in the Z order.
        /// </summary>
        SW_MINIMIZE = 6,
        /// <summary>
        /// Displays the window as a minimized window. This value is similar to
        /// the SW_SHOWMINIMIZED, except the window is not activated.
        /// </summary> 
        SW_SHOWMINNOACTIVE = 7,
        /// <summary>
        /// Displays the window in its current size and position. This value is 
        /// similar to the SW_SHOW, except the window is not activated.
        /// </summary>
        SW_SHOWNA = 8,
        /// <summary>
        /// Activates and displays the window. If the window is minimized or 
        /// maximized, the system restores it to its original size and position. 
        /// An application should specify this flag when restoring a minimized window.
        /// </summary>
        SW_RESTORE = 9,
        /// <summary>
        /// Sets the show state based on the SW_* value specified in the 
        /// STARTUPINFO structure passed to the CreateProcess function by the 
        /// program that started the application.
        /// </summary>
        SW_SHOWDEFAULT = 10,
        /// <summary>
        ///  Windows 2000/XP: Minimizes a window, even if the thread that owns the window is hung. This 
        ///  flag should only be used when minimizing windows from a different thread.
        /// </summary>
        SW_FORCEMINIMIZE = 11, SW_MAX = 11,
        /// <summary>
        /// Activates the window and displays it as a minimized window.
        /// </summary>
        SW_SHOWMINIMIZED = 2
    }

    /// <summary>
    /// Thin imports from User32; the enum types in this file must be cast to int when passed, since
    /// the signatures take plain integers.
    /// </summary>
    public class Platform
    {
        /// <summary>
        /// 提供一个过渡，开启一个特定的窗口
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="dwTime"></param>
        /// <param name="dwFlags"></param>
        /// <returns></returns>
        [DllImport("User32.dll")]
        public static extern bool AnimateWindow(IntPtr hWnd, int dwTime, int dwFlags);

        /// <summary>
        /// 发送信息至一个控件
        /// </summary>
        /// <returns></returns>
        [DllImport("User32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Windows ShowWindow API 函数的托管版本
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="nCmdShow"></param>
        /// <returns></returns>
        [DllImport("User32.dll")]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
    }
}
