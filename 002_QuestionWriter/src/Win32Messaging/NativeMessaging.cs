/*
 * Registers a named window message once and declares user32 PostMessage for posting it.
 */
using Core;
using ResourceStrings;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Win32Messaging {
	internal class NativeMessaging {
        /// <summary>
        /// Every process registering the same name gets the same id; zero means registration
        /// failed.
        /// </summary>
        public static readonly int RegisteredMessageId = RegisterWindowMessage(StringTable.PEAYW4UQgZ(7770));
		/// <summary>
		/// 0xFFFF is the Win32 HWND_BROADCAST handle, addressing all top-level windows.
		/// </summary>
		public const int BroadcastTarget = 65535;

		[DllImport("user32", EntryPoint = "PostMessage")]
		public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32", EntryPoint = "RegisterWindowMessage")]
		public static extern int RegisterWindowMessage(string name);
	}
}
