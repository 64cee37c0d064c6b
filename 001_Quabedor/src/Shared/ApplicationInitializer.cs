using System.Globalization;
using System.IO;
using System.Threading;

namespace Shared
{
    /// <summary>
    /// Prepares the program before its main window: settings, language and temp folder.
    /// </summary>
    public class ApplicationInitializer
    {
        public void sharedInit()
        {
            ProgramSettings.LoadSettings();
            if (ProgramSettings.cultureSetting.Length > 0)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(ProgramSettings.cultureSetting);
            }
            ProgramSettings.systemCulture = Thread.CurrentThread.CurrentUICulture;
            Miscellenous.Messages.Initialize();
            Directory.CreateDirectory(Constants.tempPath);
        }

        /// <summary>
        /// Activation needs a licence, and none exists.
        /// </summary>
        public static bool isActivated()
        {
            return !Miscellenous.Utilities.IsBasicLicense();
        }

        /// <summary>
        /// Deactivation asks the licence server, which is not there: it always fails.
        /// </summary>
        public static bool Deactivate()
        {
            return false;
        }
    }
}
