/*
 * Abstract base for readers that return a file's contents as a string. Its static constructor runs
 * the key token check and then license validation for this type before the type is first used.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Readers
{
    [LicenseProvider(typeof(yfUrAT4qMYme8dIxM8.LicenseService))]
    internal abstract class FileReaderBase
    {
        public abstract string ReadFileText(string path);
        static FileReaderBase()
        {
            if (QPispxbdq8c1J1y6QB.ProtectionHelper.USSC7wKV91(System.Convert.ToBase64String(typeof(FileReaderBase).Assembly.GetName().GetPublicKeyToken()), "PqsVcRQbL") != "nAvIuNGSdui+ggXLG0epLDKJcPB0HgWjM6FSeNrZoHw=")
            {
                while (true)
                {
                    QPispxbdq8c1J1y6QB.ProtectionHelper.ce4DmfsmSrOT856tDgfrkMb();
                }
            }
            LicenseManager.Validate(typeof(FileReaderBase));
        }
    }
}
