using System.ComponentModel;
using System.IO;

namespace Shared.Miscellenous
{
    /// <summary>
    /// The edition comes from the licence: with none, the program is the Basic edition.
    /// </summary>
    [LicenseProvider(typeof(Licensing.LicenseKeyProvider))]
    public static class Utilities
    {
        private static License GetLicense()
        {
            License license;
            LicenseManager.IsValid(typeof(Utilities), null, out license);
            return license;
        }

        public static bool IsBasicLicense()
        {
            return GetLicense() == null;
        }

        public static bool IsStandardLicense()
        {
            License license = GetLicense();
            return license != null && license.LicenseKey.Contains("Standard");
        }

        public static string GetStringLicenseInfo()
        {
            License license = GetLicense();
            return license == null ? Messages.GetString("BasicLicenseInfo") : license.LicenseKey;
        }

        /// <summary>
        /// Deletes the files in the temp folder (the cache folder stays).
        /// </summary>
        public static void DeleteTempFiles()
        {
            if (Directory.Exists(Constants.tempPath))
            {
                foreach (string file in Directory.GetFiles(Constants.tempPath))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Deletes the cache folder under the temp folder; with all, the temp folder itself goes too.
        /// </summary>
        public static void DeleteCacheFiles(bool all)
        {
            string path = all ? Constants.tempPath : Path.Combine(Constants.tempPath, "Cache");
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }
    }

    /// <summary>
    /// Tells whether another copy of the program holds its named mutex.
    /// </summary>
    public static class SingleInstanceHandler
    {
        private static System.Threading.Mutex mutex;

        public static bool IsInstanceAlreadyRunning(System.Type type)
        {
            bool createdNew;
            mutex = new System.Threading.Mutex(true, type.FullName, out createdNew);
            return !createdNew;
        }
    }
}
