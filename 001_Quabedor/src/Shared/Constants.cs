using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Shared
{
    /// <summary>
    /// Fixed values of the program: its name, folders and menu icons.
    /// </summary>
    public static class Constants
    {
        public static string productName = "Question Writer";
        /// <summary>
        /// The program's folder, with a trailing separator.
        /// </summary>
        public static string appPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        /// <summary>
        /// The program's temp folder, without a trailing separator.
        /// </summary>
        public static string tempPath = Path.Combine(Path.GetTempPath(), "QuestionWriter");
        /// <summary>
        /// The splash image's name is a hidden string, so the splash screen stays off.
        /// </summary>
        public static bool showSplash = false;
        public static bool loadingComplete;
        public static Hashtable htMenuIcons = new Hashtable();
        public static ImageList menuIconsList = new ImageList();

        static Constants()
        {
            foreach (string name in new string[] { "New", "Open", "Exit" })
            {
                htMenuIcons[name] = menuIconsList.Images.Count;
                menuIconsList.Images.Add(new Bitmap(16, 16));
            }
        }
    }
}
