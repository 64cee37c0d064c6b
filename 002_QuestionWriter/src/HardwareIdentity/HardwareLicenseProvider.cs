/*
 * Reads and writes encrypted license records in three stores: a per-user registry key, a file
 * beside the assembly of a given type, and a file under the common application data folder. Each
 * loader decrypts a candidate with the shared EncryptionKey and EncryptionIv and merges it into
 * the ref parameter, so calling several loaders in turn leaves the highest Version found. SaveAll
 * writes the same encrypted string back to the stores. Each store access sits in its own try
 * block, so an exception in one store is swallowed without stopping the others.
 */
namespace HardwareIdentity {
    using System;
    using System.ComponentModel;
    using Microsoft.Win32;
    using System.Windows.Forms;
    using ResourceStrings;

    internal partial class HardwareLicenseProvider : LicenseProvider {
        /// <summary>
        /// With a null basePath the subkey is looked up under the primary path first, and under the
        /// secondary path only if that key is absent. A non-null basePath replaces both paths. The
        /// key is opened read-only, and any exception leaves license as it was.
        /// </summary>
        internal static void LoadFromRegistry(ref HardwareLicenseProvider.LicenseData license, string basePath, string name) {
            try {
                string primaryPath = HardwareLicenseProvider.ConfigStrings.ConfigEntry01;
                string secondaryPath = HardwareLicenseProvider.ConfigStrings.ConfigEntry03;
                string subKey = name + StringTable.GetString(2484);
                RegistryKey root = null;
                root = Registry.CurrentUser;
                RegistryKey key = null;

                if (basePath == null) {
                    key = root.OpenSubKey(primaryPath + subKey, false);
                    if (key == null) {
                        key = root.OpenSubKey(secondaryPath + subKey, false);
                    }
                } else {
                    key = root.OpenSubKey(basePath + subKey, false);
                }

                if (key != null) {
                    HardwareLicenseProvider.LicenseData candidate = new HardwareLicenseProvider.LicenseData();
                    candidate.LoadFromString((string) key.GetValue(StringTable.GetString(2894)), EncryptionKey, EncryptionIv);
                    // A null license takes the candidate outright; the comparison below then sees
                    // the same object and keeps it. Otherwise only a strictly higher Version wins:
                    // with a current Version of 2, a candidate of 3 replaces it, while a candidate
                    // of 2 is dropped, so ties favour the source loaded earlier.
                    if (license == null) {
                        license = candidate;
                    }

                    if (candidate.Version > license.Version) {
                        license = candidate;
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Uses name as the file name, or DefaultName when name is null or empty. Nothing is read
        /// unless the assembly location is non-empty and names an existing file. Null or empty file
        /// content is skipped.
        /// </summary>
        internal static void LoadFromAssemblyFolder(ref HardwareLicenseProvider.LicenseData license, Type type, string name) {
            try {
                string fileName = DefaultName;
                if (name != null && name.Length > 0) {
                    fileName = name;
                }

                if (StringTable.GetAssemblyLocation(type.Assembly).ToString().Length > 0 && System.IO.File.Exists(StringTable.GetAssemblyLocation(type.Assembly).ToString())) {
                    HardwareLicenseProvider.LicenseData candidate = new HardwareLicenseProvider.LicenseData();
                    string content = ReadLicenseFile(System.IO.Path.GetDirectoryName(StringTable.GetAssemblyLocation(type.Assembly).ToString()), fileName);
                    if (content != null && content.Length > 0) {
                        candidate.LoadFromString(content, EncryptionKey, EncryptionIv);
                        if (license == null) {
                            license = candidate;
                        }

                        if (candidate.Version > license.Version) {
                            license = candidate;
                        }
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Both loads go through the same Version comparison, so the AlternateName file replaces
        /// the DefaultName result only when its Version is strictly higher.
        /// </summary>
        internal static void LoadFromAllSources(ref HardwareLicenseProvider.LicenseData license, string folder, bool includeAlternate) {
            LoadFromCommonData(ref license, folder, DefaultName);
            if (includeAlternate) {
                LoadFromCommonData(ref license, folder, AlternateName);
            }
        }

        /// <summary>
        /// The path is plain string concatenation of the common data folder, subFolder and
        /// fileName, so any separators must already be inside subFolder. The bytes are decoded as
        /// UTF-16 through Encoding.Unicode, which matches how SaveAll encodes them.
        /// </summary>
        internal static void LoadFromCommonData(ref HardwareLicenseProvider.LicenseData license, string folder, string fileName) {
            try {
                string subFolder = HardwareLicenseProvider.ConfigStrings.ConfigEntry04;
                if (folder != null) {
                    subFolder = folder;
                }

                if (System.IO.File.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + subFolder + fileName)) {
                    HardwareLicenseProvider.LicenseData candidate = new HardwareLicenseProvider.LicenseData();
                    candidate.LoadFromString(System.Text.Encoding.Unicode.GetString(ReadAllBytes(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + subFolder + fileName)), EncryptionKey, EncryptionIv);
                    if (license == null) {
                        license = candidate;
                    }

                    if (candidate.Version > license.Version) {
                        license = candidate;
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Encrypts the license separately for each store. When saveAlternate is set, it first
        /// writes under AlternateName in the registry, then under fileName in the registry, the
        /// assembly folder and the common data folder. Registry writes here always use the primary
        /// path, and the common data write always uses ConfigEntry04, unlike the loaders.
        /// </summary>
        internal static void SaveAll(ref HardwareLicenseProvider.LicenseData license, Type type, bool saveAlternate, string name) {
            string fileName = DefaultName;
            if (name != null && name.Length > 0) {
                fileName = name;
            }

            if (saveAlternate) {
                try {
                    string basePath = HardwareLicenseProvider.ConfigStrings.ConfigEntry01;
                    string subKey = AlternateName + StringTable.GetString(2484);
                    RegistryKey root = Registry.CurrentUser;
                    // This read-only open only tests whether the key exists, and the key is
                    // created if it is missing. The key is then reopened writable, because
                    // SetValue needs write access.
                    RegistryKey key = root.OpenSubKey(basePath + subKey, false);
                    if (key == null) {
                        root = Registry.CurrentUser;
                        key = root.CreateSubKey(basePath + subKey);
                    }

                    root = Registry.CurrentUser;
                    key = root.OpenSubKey(basePath + subKey, true);
                    if (key != null) {
                        string content = license.ToEncryptedString(EncryptionKey, EncryptionIv);
                        key.SetValue(StringTable.GetString(2894), content);
                        key.Close();
                    }
                } catch {
                }
            }

            try {
                string basePath = HardwareLicenseProvider.ConfigStrings.ConfigEntry01;
                string subKey = fileName + StringTable.GetString(2484);
                RegistryKey root = Registry.CurrentUser;
                RegistryKey key = root.OpenSubKey(basePath + subKey, false);
                if (key == null) {
                    root = Registry.CurrentUser;
                    key = root.CreateSubKey(basePath + subKey);
                }

                root = Registry.CurrentUser;
                key = root.OpenSubKey(basePath + subKey, true);
                if (key != null) {
                    string content = license.ToEncryptedString(EncryptionKey, EncryptionIv);
                    key.SetValue(StringTable.GetString(2894), content);
                    key.Close();
                }
            } catch {
            }

            try {
                // Same existence test as LoadFromAssemblyFolder, so nothing is written beside an
                // assembly whose location is empty.
                if (StringTable.GetAssemblyLocation(type.Assembly).ToString().Length > 0 && System.IO.File.Exists(StringTable.GetAssemblyLocation(type.Assembly).ToString())) {
                    WriteLicenseFile(System.IO.Path.GetDirectoryName(StringTable.GetAssemblyLocation(type.Assembly).ToString()), fileName, license.ToEncryptedString(EncryptionKey, EncryptionIv));
                }
            } catch {
            }

            try {
                // FileMode.Create truncates any existing file, so the old record is replaced
                // rather than appended to. If the folder does not exist, the constructor throws
                // and this store is skipped.
                System.IO.FileStream stream = new System.IO.FileStream(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + HardwareLicenseProvider.ConfigStrings.ConfigEntry04 + fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                byte[] bytes = System.Text.Encoding.Unicode.GetBytes(license.ToEncryptedString(EncryptionKey, EncryptionIv));
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
            } catch {
            }
        }
    }
}
