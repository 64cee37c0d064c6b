using System;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Shared.Miscellenous
{
    /// <summary>
    /// The program's texts (Messages.resx, in the user's language where one is there) and its
    /// error reports.
    /// </summary>
    public static class Messages
    {
        private static readonly ResourceManager manager = new ResourceManager(typeof(Messages));

        public static bool exitOnException;

        public static bool IsInitialized { get; private set; }

        public static void Initialize()
        {
            IsInitialized = true;
        }

        /// <summary>
        /// The text for key; a key with no text gives the key itself.
        /// </summary>
        public static string GetString(string key)
        {
            return manager.GetString(key) ?? key;
        }

        public static void ThrowGeneralError(Exception ex)
        {
            ThrowGeneralError(ex, null);
        }

        public static void ThrowGeneralError(Exception ex, IWin32Window owner)
        {
            Report(owner, ex.Message);
        }

        public static void ThrowFlashPlayerError(COMException ex)
        {
            Report(null, GetString("PreviewError") + Environment.NewLine + ex.Message);
        }

        public static void ThrowEmailError(Exception ex, string message, string path)
        {
            Report(null, message + Environment.NewLine + (path == null ? "" : path + Environment.NewLine) + ex.Message);
        }

        /// <summary>
        /// Shows the error; the program ends afterwards when exitOnException is set.
        /// </summary>
        private static void Report(IWin32Window owner, string text)
        {
            MessageBox.Show(owner, text, GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (exitOnException)
            {
                Application.Exit();
            }
        }
    }
}
