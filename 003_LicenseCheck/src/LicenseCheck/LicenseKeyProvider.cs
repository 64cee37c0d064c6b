/*
 * Reads serialized LicenseData from the current user's registry, from a key file next to a given
 * type's assembly, and from files under the common application data folder, and writes one
 * LicenseData back to all of these. Every loader takes the caller's current candidate by ref and
 * replaces it only when it is null or when the loaded copy has a strictly higher Revision, so
 * callers can chain loaders and keep the newest copy. Each store is wrapped in its own try with an
 * empty catch, so a missing or unreadable store leaves the candidate unchanged and does not stop
 * later stores. Reads and writes all use the same KeyMaterial and KeyBlock.
 */
using System;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;

#region

namespace LicenseCheck
{
    internal partial class LicenseKeyProvider : LicenseProvider
    {
        /// <summary>
        /// n overrides the registry base path and o is prefixed to a fixed resource suffix to form
        /// the subkey name; the key is opened read-only.
        /// </summary>
        internal static void LoadFromRegistry(ref LicenseData e, string n, string o)
        {
            try
            {
                string p = TemplateTokens.RegistryPath;
                string q = TemplateTokens.AlternateRegistryPath;
                string r = o + SupportHelpers.ResourceHelpers.GetString(6960);
                RegistryKey s = null;
                s = Registry.CurrentUser;
                RegistryKey t = null;
                // With no override, the primary RegistryPath is tried first and
                // AlternateRegistryPath is used only when that subkey does not exist.
                if (n == null)
                {
                    t = s.OpenSubKey(p + r, false);
                    if (t == null)
                    {
                        t = s.OpenSubKey(q + r, false);
                    }
                }
                else
                {
                    t = s.OpenSubKey(n + r, false);
                }

                if (t != null)
                {
                    LicenseData u = new LicenseData();
                    u.Deserialize((string) t.GetValue(SupportHelpers.ResourceHelpers.GetString(7020)), KeyMaterial, KeyBlock);
                    // The null check seeds the candidate, so the following comparison is then
                    // false. Otherwise replacement needs a strictly higher Revision: with e at 3,
                    // a loaded 5 replaces it, while a loaded 3 keeps the existing copy.
                    if (e == null)
                    {
                        e = u;
                    }

                    if (u.Revision > e.Revision)
                    {
                        e = u;
                    }
                }
            }
            catch
            {
            }
        }

        internal static void LoadFromAssemblyFolder(ref LicenseData e, Type n, string o)
        {
            try
            {
                string p = MachineId;
                // A non-empty o replaces MachineId as the key file name; null or "" falls back to
                // it.
                if (o != null && o.Length > 0)
                {
                    p = o;
                }

                // The assembly's location must be a non-empty path to an existing file, because
                // its directory is where the key file is looked up.
                if (SupportHelpers.ResourceHelpers.GetAssemblyLocation(n.Assembly).ToString().Length > 0 && File.Exists(SupportHelpers.ResourceHelpers.GetAssemblyLocation(n.Assembly).ToString()))
                {
                    LicenseData q = new LicenseData();
                    string r = ReadKeyFile(Path.GetDirectoryName(SupportHelpers.ResourceHelpers.GetAssemblyLocation(n.Assembly).ToString()), p);
                    // A null or empty read result is skipped, so e keeps its current value.
                    if (r != null && r.Length > 0)
                    {
                        q.Deserialize(r, KeyMaterial, KeyBlock);
                        if (e == null)
                        {
                            e = q;
                        }

                        if (q.Revision > e.Revision)
                        {
                            e = q;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The MachineId file is always loaded before the optional ActivationKey file. Because ties
        /// keep the earlier copy, the MachineId copy wins when both files have the same Revision.
        /// </summary>
        internal static void LoadFromCommonData(ref LicenseData e, string n, bool o)
        {
            LoadFromCommonFolder(ref e, n, MachineId);
            if (o)
            {
                LoadFromCommonFolder(ref e, n, ActivationKey);
            }
        }

        internal static void LoadFromCommonFolder(ref LicenseData e, string n, string o)
        {
            try
            {
                string p = TemplateTokens.CommonDataFolder;
                // n replaces the default CommonDataFolder part of the path.
                if (n != null)
                {
                    p = n;
                }

                // The path parts are joined by plain concatenation with no separator added, so the
                // folder token must carry its own separators.
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + p + o))
                {
                    LicenseData q = new LicenseData();
                    // The bytes are decoded as UTF-16, matching the Encoding.Unicode bytes written
                    // by SaveToAllStores.
                    q.Deserialize(System.Text.Encoding.Unicode.GetString(ReadAllBytes(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + p + o)), KeyMaterial, KeyBlock);
                    if (e == null)
                    {
                        e = q;
                    }

                    if (q.Revision > e.Revision)
                    {
                        e = q;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// q is the store name: MachineId unless p is non-empty. o adds an extra registry copy
        /// under ActivationKey. Writes use only the primary RegistryPath and the default
        /// CommonDataFolder, never the overrides the loaders accept.
        /// </summary>
        internal static void SaveToAllStores(ref LicenseData e, Type n, bool o, string p)
        {
            string q = MachineId;
            if (p != null && p.Length > 0)
            {
                q = p;
            }

            if (o)
            {
                try
                {
                    string r = TemplateTokens.RegistryPath;
                    string s = ActivationKey + SupportHelpers.ResourceHelpers.GetString(6960);
                    RegistryKey t = Registry.CurrentUser;
                    // The subkey is created only if it is missing. It is then reopened writable,
                    // because OpenSubKey with false gives a read-only handle that SetValue cannot
                    // use.
                    RegistryKey u = t.OpenSubKey(r + s, false);
                    if (u == null)
                    {
                        t = Registry.CurrentUser;
                        u = t.CreateSubKey(r + s);
                    }

                    t = Registry.CurrentUser;
                    u = t.OpenSubKey(r + s, true);
                    if (u != null)
                    {
                        string v = e.Serialize(KeyMaterial, KeyBlock);
                        u.SetValue(SupportHelpers.ResourceHelpers.GetString(7020), v);
                        u.Close();
                    }
                }
                catch
                {
                }
            }

            try
            {
                string w = TemplateTokens.RegistryPath;
                string x = q + SupportHelpers.ResourceHelpers.GetString(6960);
                RegistryKey y = Registry.CurrentUser;
                RegistryKey z = y.OpenSubKey(w + x, false);
                if (z == null)
                {
                    y = Registry.CurrentUser;
                    z = y.CreateSubKey(w + x);
                }

                y = Registry.CurrentUser;
                z = y.OpenSubKey(w + x, true);
                if (z != null)
                {
                    string aa = e.Serialize(KeyMaterial, KeyBlock);
                    z.SetValue(SupportHelpers.ResourceHelpers.GetString(7020), aa);
                    z.Close();
                }
            }
            catch
            {
            }

            // The assembly-folder copy goes into the same directory that LoadFromAssemblyFolder
            // searches, under the name q.
            try
            {
                if (SupportHelpers.ResourceHelpers.GetAssemblyLocation(n.Assembly).ToString().Length > 0 && File.Exists(SupportHelpers.ResourceHelpers.GetAssemblyLocation(n.Assembly).ToString()))
                {
                    WriteKeyFile(Path.GetDirectoryName(SupportHelpers.ResourceHelpers.GetAssemblyLocation(n.Assembly).ToString()), q, e.Serialize(KeyMaterial, KeyBlock));
                }
            }
            catch
            {
            }

            try
            {
                // FileMode.Create overwrites any existing file, so the common data copy always
                // holds only the latest serialization.
                FileStream ab = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + TemplateTokens.CommonDataFolder + q, FileMode.Create, FileAccess.ReadWrite);
                byte[] ac = System.Text.Encoding.Unicode.GetBytes(e.Serialize(KeyMaterial, KeyBlock));
                ab.Write(ac, 0, ac.Length);
                ab.Close();
            }
            catch
            {
            }
        }
    }
}
#endregion
