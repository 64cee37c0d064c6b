/*
 * Reads a file as plain text, or loads it as an XmlDocument, on top of FileReaderBase. The
 * LicenseProvider attribute names LicenseService. The static constructor runs the key token check
 * and then LicenseManager.Validate for this type before any member is used.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Xml.Serialization;

namespace Loaders
{
    [LicenseProvider(typeof(yfUrAT4qMYme8dIxM8.LicenseService))]
    internal class XmlFileLoader : Readers.FileReaderBase
    {
        /// <summary>
        /// File.OpenText reads as UTF-8; a missing file or I/O error is passed on to the caller.
        /// </summary>
        public override string ReadFileText(string path)
        {
            using (StreamReader reader = File.OpenText(path))
            {
                string text = reader.ReadToEnd();
                return text;
            }
        }

        public XmlDocument LoadXmlDocument(string path)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                // A null resolver means external entities and DTDs are not fetched while the
                // document loads.
                document.XmlResolver = null;
                document.Load(path);
                return document;
            }
            catch (Exception ex)
            {
                // Any load or parse error goes to ExceptionLog.vHandleException and is reported to
                // the caller as null.
                TELRELOR.ExceptionLog.vHandleException(ex);
                return null;
            }
        }
        static XmlFileLoader()
        {
            if (QPispxbdq8c1J1y6QB.ProtectionHelper.USSC7wKV91(System.Convert.ToBase64String(typeof(XmlFileLoader).Assembly.GetName().GetPublicKeyToken()), "Dim5re0Vj") != "+9MhHlpdyruRzUsvLNeYCS4DqSE69sxijq7C+2FPYRw=")
            {
                while (true)
                {
                    QPispxbdq8c1J1y6QB.ProtectionHelper.ce4DmfsmSrOT856tDgfrkMb();
                }
            }
            // Validate throws LicenseException when no valid license is granted; during type
            // initialization this surfaces as TypeInitializationException when the type is first
            // used.
            LicenseManager.Validate(typeof(XmlFileLoader));
        }
    }
}
