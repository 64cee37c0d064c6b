/*
 * Decides whether a stored license still matches this machine, and finds, picks and saves license
 * records across several per-user and machine-wide locations. IsLicenseValid compares six
 * four-character groups of the stored code with a freshly computed machine code, counting
 * mismatches only for groups whose flag is on. It tries up to three more code sources before the
 * final judgement. The loaders share one ref record and replace it only with a candidate that has
 * a strictly higher Serial, so callers can chain them over the registry, the assembly folder and
 * common application data. SaveLicense writes the same encoded record back to each of those
 * places.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Management;
using System.Reflection;
using System.Security.Policy;
using Microsoft.Win32;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;


namespace Licensing2 
{
    using System;

    internal partial class LicenseKeyProvider : LicenseProvider
    {
        /// <summary>
        /// Returns true only when the computed code is 29 characters long and the count of
        /// mismatched enabled groups does not exceed tolerance. The groups sit at offsets 0, 5, 10,
        /// 15, 20 and 25. Flags map to them as CacheResults, AllowTrialReset, UseSecondaryCheck,
        /// ReportUsage, CheckClock, EncryptStore. DefaultEdition must be long enough for every
        /// enabled group, or Substring throws out of this method uncaught.
        /// </summary>
        private static bool IsLicenseValid(int tolerance, LicenseKeyProvider.LicenseInfo info)
        {
            string hashText = GetMachineCode(info.AllowTrialReset, info.UseSecondaryCheck, info.ReportUsage, info.CheckClock, info.CacheResults, info.EncryptStore, true);
            // A first machine code of any other length fails at once, without trying the other
            // sources.
            if (hashText.Length == 29)
            {
                int num = 0;
                if (info.CacheResults && info.DefaultEdition.Substring(0, 4) != hashText.Substring(0, 4))
                    ++num;
                if (info.AllowTrialReset && info.DefaultEdition.Substring(5, 4) != hashText.Substring(5, 4))
                    ++num;
                if (info.UseSecondaryCheck && info.DefaultEdition.Substring(10, 4) != hashText.Substring(10, 4))
                    ++num;
                if (info.ReportUsage && info.DefaultEdition.Substring(15, 4) != hashText.Substring(15, 4))
                    ++num;
                if (info.CheckClock && info.DefaultEdition.Substring(20, 4) != hashText.Substring(20, 4))
                    ++num;
                if (info.EncryptStore && info.DefaultEdition.Substring(25, 4) != hashText.Substring(25, 4))
                    ++num;
                // Other sources are tried only while mismatches exceed RetryDelaySeconds. For
                // example, with RetryDelaySeconds 1 and two mismatches, 1 - 2 < 0 triggers the
                // alternate code; with one mismatch it does not.
                if (info.RetryDelaySeconds - num < 0)
                {
                    hashText = GetMachineCodeAlternate(info.AllowTrialReset, info.UseSecondaryCheck, info.ReportUsage, info.CheckClock, info.CacheResults, info.EncryptStore, true);
                    // If this code is not 29 characters long, the count is not reset, so the
                    // previous pass's count carries into the next check.
                    if (hashText.Length == 29)
                    {
                        num = 0;
                        if (info.CacheResults && info.DefaultEdition.Substring(0, 4) != hashText.Substring(0, 4))
                            ++num;
                        if (info.AllowTrialReset && info.DefaultEdition.Substring(5, 4) != hashText.Substring(5, 4))
                            ++num;
                        if (info.UseSecondaryCheck && info.DefaultEdition.Substring(10, 4) != hashText.Substring(10, 4))
                            ++num;
                        if (info.ReportUsage && info.DefaultEdition.Substring(15, 4) != hashText.Substring(15, 4))
                            ++num;
                        if (info.CheckClock && info.DefaultEdition.Substring(20, 4) != hashText.Substring(20, 4))
                            ++num;
                        if (info.EncryptStore && info.DefaultEdition.Substring(25, 4) != hashText.Substring(25, 4))
                            ++num;
                    }
                    if (info.RetryDelaySeconds - num < 0)
                    {
                        hashText = GetMachineCodeFallback(info.AllowTrialReset, info.UseSecondaryCheck, info.ReportUsage, info.CheckClock, info.CacheResults, info.EncryptStore, true);
                        // Same recount as before; a wrong-length fallback code again leaves the
                        // earlier count in place.
                        if (hashText.Length == 29)
                        {
                            num = 0;
                            if (info.CacheResults && info.DefaultEdition.Substring(0, 4) != hashText.Substring(0, 4))
                                ++num;
                            if (info.AllowTrialReset && info.DefaultEdition.Substring(5, 4) != hashText.Substring(5, 4))
                                ++num;
                            if (info.UseSecondaryCheck && info.DefaultEdition.Substring(10, 4) != hashText.Substring(10, 4))
                                ++num;
                            if (info.ReportUsage && info.DefaultEdition.Substring(15, 4) != hashText.Substring(15, 4))
                                ++num;
                            if (info.CheckClock && info.DefaultEdition.Substring(20, 4) != hashText.Substring(20, 4))
                                ++num;
                            if (info.EncryptStore && info.DefaultEdition.Substring(25, 4) != hashText.Substring(25, 4))
                                ++num;
                        }
                        if (info.RetryDelaySeconds - num < 0)
                        {
                            // The override code must equal the whole DefaultEdition rather than
                            // single groups. It must also differ from the looked-up string. Only
                            // then does it clear the count; otherwise the last pass's count
                            // stands.
                            hashText = LicenseKeyProvider.GetOverrideMachineCode();
                            if (info.DefaultEdition == hashText && hashText != StringLookup.KeyValidator.GetString(2956))
                                num = 0;
                        }
                    }
                }
                // The final verdict uses tolerance, not RetryDelaySeconds. With tolerance 1 and a
                // remaining count of 2, 1 - 2 < 0 returns false.
                if (tolerance - num < 0)
                    return false;
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Reads the email entry before the user-name entry. Ties on Serial keep the record already
        /// held, so when license starts null an email record wins a tie.
        /// </summary>
        internal static void LoadRegistryLicenses(
          ref LicenseKeyProvider.LicenseRecord license,
          string keyRoot,
          bool includeEmail)
        {
            if (includeEmail)
                LicenseKeyProvider.ReadRegistryLicense(ref license, keyRoot, UserEmail);
            LicenseKeyProvider.ReadRegistryLicense(ref license, keyRoot, UserName);
        }

        /// <summary>
        /// The key path is the root plus name plus a fixed suffix, opened read-only under
        /// HKEY_CURRENT_USER. With no keyRoot, KeyEntry01 is tried and KeyEntry03 is used only if
        /// that key is absent. Any exception, such as a missing or non-string value breaking Load,
        /// is swallowed and leaves license unchanged.
        /// </summary>
        internal static void ReadRegistryLicense(
          ref LicenseKeyProvider.LicenseRecord license,
          string keyRoot,
          string name)
        {
            try
            {
                string str = LicenseKeyProvider.LookupStrings.KeyEntry01;
                string fallbackRoot = LicenseKeyProvider.LookupStrings.KeyEntry03;
                string str1 = name + StringLookup.KeyValidator.GetString(2248);
                Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey registryKey;

                if (keyRoot == null)
                {
                    registryKey = currentUser.OpenSubKey(str + str1, false);
                    if (registryKey == null)
                        registryKey = currentUser.OpenSubKey(fallbackRoot + str1, false);
                }
                else
                    registryKey = currentUser.OpenSubKey(keyRoot + str1, false);
                if (registryKey != null)
                {
                    string text = (string)registryKey.GetValue(StringLookup.KeyValidator.GetString(3010));
                    LicenseKeyProvider.LicenseRecord candidate = new LicenseKeyProvider.LicenseRecord();
                    // Assignment follows Load, so a record that fails to load never reaches the
                    // caller.
                    candidate.Load(text, LicenseKeyProvider.EncodedKeyA, LicenseKeyProvider.EncodedKeyB);
                    // A null incoming record takes the candidate outright. Otherwise only a
                    // strictly higher Serial replaces it, and the following comparison against
                    // itself is then a no-op.
                    if (license == null)
                        license = candidate;
                    if (candidate.Serial > license.Serial)
                        license = candidate;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads a record file from the folder of the type's assembly. The file name is UserName
        /// unless a non-empty fileName is given. It is skipped when the assembly location is empty
        /// or is not an existing file, and all exceptions, including a null type, are swallowed.
        /// </summary>
        internal static void LoadAssemblyLicense(
          ref LicenseKeyProvider.LicenseRecord license,
          Type type,
          string fileName)
        {
            try
            {
                string str = UserName;
                if (fileName != null && fileName.Length > 0)
                    str = fileName;
                if (StringLookup.KeyValidator.GetAssemblyLocation(type.Assembly).ToString().Length > 0 && System.IO.File.Exists(StringLookup.KeyValidator.GetAssemblyLocation(type.Assembly).ToString()))
                {
                    LicenseKeyProvider.LicenseRecord candidate = new LicenseKeyProvider.LicenseRecord();
                    string text = LicenseKeyProvider.TryReadFileText(System.IO.Path.GetDirectoryName(StringLookup.KeyValidator.GetAssemblyLocation(type.Assembly).ToString()), str);
                    // An empty or unreadable file leaves license untouched instead of loading a
                    // blank record.
                    if (text != null && text.Length > 0)
                    {
                        candidate.Load(text, LicenseKeyProvider.EncodedKeyA, LicenseKeyProvider.EncodedKeyB);
                        if (license == null)
                            license = candidate;
                        if (candidate.Serial > license.Serial)
                            license = candidate;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The order here is the reverse of the registry loader, user name first and then email. So
        /// with a null start, the user-name record wins Serial ties.
        /// </summary>
        internal static void LoadCommonDataLicenses(
          ref LicenseKeyProvider.LicenseRecord license,
          string folder,
          bool includeEmail)
        {
            LicenseKeyProvider.ReadCommonDataLicense(ref license, folder, UserName);
            if (!includeEmail)
                return;
            LicenseKeyProvider.ReadCommonDataLicense(ref license, folder, UserEmail);
        }

        /// <summary>
        /// The path is built by plain concatenation of CommonApplicationData, subFolder and name
        /// with no separator inserted. subFolder, KeyEntry04 by default, must therefore carry its
        /// own separators.
        /// </summary>
        internal static void ReadCommonDataLicense(
          ref LicenseKeyProvider.LicenseRecord license,
          string folder,
          string name)
        {
            try
            {
                string subFolder = LicenseKeyProvider.LookupStrings.KeyEntry04;
                if (folder != null)
                    subFolder = folder;
                if (System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + subFolder + name))
                {
                    LicenseKeyProvider.LicenseRecord candidate = new LicenseKeyProvider.LicenseRecord();
                    // The bytes are decoded as UTF-16 (Encoding.Unicode), matching how SaveLicense
                    // writes this file.
                    candidate.Load(System.Text.Encoding.Unicode.GetString(LicenseKeyProvider.ReadAllBytes(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + subFolder + name)), LicenseKeyProvider.EncodedKeyA, LicenseKeyProvider.EncodedKeyB);
                    if (license == null)
                        license = candidate;
                    if (candidate.Serial > license.Serial)
                        license = candidate;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the encoded record to up to four places, each in its own try: the email registry
        /// key when saveEmailKey is set, the name registry key, the assembly-folder file and the
        /// common-data file. A failure in one is swallowed and the rest are still attempted.
        /// </summary>
        internal static void SaveLicense(
          ref LicenseKeyProvider.LicenseRecord license,
          Type type,
          bool saveEmailKey,
          string fileName)
        {
            // The same default and override rule as LoadAssemblyLicense, so the saved name matches
            // what that method reads.
            string str = UserName;
            if (fileName != null && fileName.Length > 0)
                str = fileName;
            if (saveEmailKey)
            {
                try
                {
                    // Saving always uses the KeyEntry01 root. Neither the KeyEntry03 root nor a
                    // custom keyRoot that ReadRegistryLicense may consult is written.
                    string str1 = LicenseKeyProvider.LookupStrings.KeyEntry01;
                    string str2 = UserEmail + StringLookup.KeyValidator.GetString(2248);
                    Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser;
                    // The key is opened read-only to test for existence and created if missing. It
                    // is then reopened writable, because SetValue needs a key opened with write
                    // access.
                    Microsoft.Win32.RegistryKey subKey = registryKey.OpenSubKey(str1 + str2, false);
                    if (subKey == null)
                    {
                        registryKey = Microsoft.Win32.Registry.CurrentUser;
                        subKey = registryKey.CreateSubKey(str1 + str2);
                    }
                    registryKey = Microsoft.Win32.Registry.CurrentUser;
                    Microsoft.Win32.RegistryKey registryKey1 = registryKey.OpenSubKey(str1 + str2, true);
                    if (registryKey1 != null)
                    {
                        string s = license.ToEncodedString(LicenseKeyProvider.EncodedKeyA, LicenseKeyProvider.EncodedKeyB);
                        // The value name is the same looked-up string that ReadRegistryLicense
                        // reads, so the two stay paired.
                        registryKey1.SetValue(StringLookup.KeyValidator.GetString(3010), (object)s);
                        registryKey1.Close();
                    }
                }
                catch
                {
                }
            }
            try
            {
                string str1 = LicenseKeyProvider.LookupStrings.KeyEntry01;
                string str2 = str + StringLookup.KeyValidator.GetString(2248);
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey subKey = registryKey.OpenSubKey(str1 + str2, false);
                if (subKey == null)
                {
                    registryKey = Microsoft.Win32.Registry.CurrentUser;
                    subKey = registryKey.CreateSubKey(str1 + str2);
                }
                registryKey = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey registryKey1 = registryKey.OpenSubKey(str1 + str2, true);
                if (registryKey1 != null)
                {
                    string s = license.ToEncodedString(LicenseKeyProvider.EncodedKeyA, LicenseKeyProvider.EncodedKeyB);
                    registryKey1.SetValue(StringLookup.KeyValidator.GetString(3010), (object)s);
                    registryKey1.Close();
                }
            }
            catch
            {
            }
            try
            {
                // The file is written only when the assembly location is a non-empty path to an
                // existing file. It goes into that file's directory under the chosen name.
                if (StringLookup.KeyValidator.GetAssemblyLocation(type.Assembly).ToString().Length > 0 && System.IO.File.Exists(StringLookup.KeyValidator.GetAssemblyLocation(type.Assembly).ToString()))
                    LicenseKeyProvider.TryWriteFileBytes(System.IO.Path.GetDirectoryName(StringLookup.KeyValidator.GetAssemblyLocation(type.Assembly).ToString()), str, license.ToEncodedString(LicenseKeyProvider.EncodedKeyA, LicenseKeyProvider.EncodedKeyB));
            }
            catch
            {
            }
            try
            {
                // FileMode.Create overwrites any existing file. The folder is always KeyEntry04,
                // since this method takes no folder argument, and a missing directory throws and
                // is swallowed.
                System.IO.FileStream fileStream = new System.IO.FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LicenseKeyProvider.LookupStrings.KeyEntry04 + str, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                // UTF-16 bytes, matching the decoding in ReadCommonDataLicense.
                byte[] bytes = System.Text.Encoding.Unicode.GetBytes(license.ToEncodedString(LicenseKeyProvider.EncodedKeyA, LicenseKeyProvider.EncodedKeyB));
                fileStream.Write(bytes, 0, bytes.Length);
                fileStream.Close();
            }
            catch
            {
            }
        }
    }
}
