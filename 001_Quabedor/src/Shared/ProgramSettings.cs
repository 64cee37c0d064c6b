/*
 * Keeps the user's settings in one XmlDocument loaded from the user's application-data folder,
 * which the first load seeds with the default Settings.xml from the program's folder. Every named
 * setting reads and writes the text of a child of the root. The recent-files list is copied into
 * an ArrayList on load and written back on save. LoadSettings must run before any other member,
 * and changes reach the disk only through SaveSettings.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Shared
{
    /// <summary>
    /// The user's settings: an XML file in the user's application-data folder, first copied from
    /// the default Settings.xml beside the program.
    /// </summary>
    public static class ProgramSettings
    {
        public static XmlDocument settingsDocument;
        public static ArrayList recentFiles = new ArrayList();
        public static CultureInfo systemCulture = CultureInfo.CurrentUICulture;
        public static string settingsPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QuestionWriter"), "Settings.xml");

        public static void LoadSettings()
        {
            if (!File.Exists(settingsPath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(settingsPath));
                // appPath ends with a separator, so plain concatenation gives the Settings.xml
                // beside the program.
                File.Copy(Constants.appPath + "Settings.xml", settingsPath);
            }
            settingsDocument = new XmlDocument();
            settingsDocument.Load(settingsPath);
            // A new list on each load, so loading twice does not add the same files twice.
            recentFiles = new ArrayList();
            foreach (XmlNode file in settingsDocument.DocumentElement.SelectNodes("recentFiles/file"))
            {
                recentFiles.Add(file.InnerText);
            }
        }

        public static void SaveSettings()
        {
            XmlNode list = Node("recentFiles");
            // RemoveAll drops the old file elements and any attributes, so the saved list is
            // exactly recentFiles, in its order.
            list.RemoveAll();
            foreach (string file in recentFiles)
            {
                list.AppendChild(settingsDocument.CreateElement("file")).InnerText = file;
            }
            settingsDocument.Save(settingsPath);
        }

        /// <summary>
        /// The setting's node under the root, made when it is missing.
        /// </summary>
        private static XmlNode Node(string name)
        {
            XmlNode node = settingsDocument.DocumentElement.SelectSingleNode(name);
            // A missing setting becomes an empty element, so its getter returns an empty string
            // rather than failing. For example, a file with no culture element gives an empty
            // cultureSetting, and sharedInit then keeps the system culture.
            return node ?? settingsDocument.DocumentElement.AppendChild(settingsDocument.CreateElement(name));
        }

        public static string version { get { return Node("version").InnerText; } set { Node("version").InnerText = value; } }
        public static string cultureSetting { get { return Node("culture").InnerText; } set { Node("culture").InnerText = value; } }
        public static string lastQwsPath { get { return Node("lastQwsPath").InnerText; } set { Node("lastQwsPath").InnerText = value; } }
        public static string lastImportPath { get { return Node("lastImportPath").InnerText; } set { Node("lastImportPath").InnerText = value; } }
        public static string lastQwfLoadPath { get { return Node("lastQwfLoadPath").InnerText; } set { Node("lastQwfLoadPath").InnerText = value; } }
        public static string QWTEmail { get { return Node("QWTEmail").InnerText; } set { Node("QWTEmail").InnerText = value; } }
        public static string QWTServer { get { return Node("QWTServer").InnerText; } set { Node("QWTServer").InnerText = value; } }
        public static string QWTPassword { get { return Node("QWTPassword").InnerText; } set { Node("QWTPassword").InnerText = value; } }
    }
}
