/*
 * Exposes one static method that returns a string from LicenseKeyProvider while holding its
 * CacheLock. The static constructor runs the same kind of public key token comparison before the
 * class is first used.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Net.Sockets;
using System.ServiceModel;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SynchronizedValues
{
    class ValueProvider
    {
        public static string GetSynchronizedValue(bool e, bool u, bool v, bool w, bool x, bool y)
        {
            string txt;
            // Validate and the following call run under one lock, so no other thread locking
            // CacheLock can run between them.
            lock (Licensing2.LicenseKeyProvider.CacheLock)
            {
                Licensing2.LicenseKeyProvider.Validate(false);
                // The arguments are reordered: v and w come before u, and the rest keep their
                // positions.
                txt = Licensing2.LicenseKeyProvider.QNxZQjgVd8(e, v, w, u, x, y);
            }
            return txt;
        }

        public ValueProvider()
        {
            ClassSetup.AppInitializer.SLV0fFIsptsZtjvFft17();
        }

        static ValueProvider()
        {
            string token = Convert.ToBase64String(Type.GetTypeFromHandle(Resources.ResourceTypes.e53w34m968awCm9P85taUZe(33554499)).Assembly.GetName().GetPublicKeyToken());
            if (StringLookup.KeyValidator.Nf8xZpjt8X(token, "eA2kEOoL6") != "n9++K7TCTCK1B0Q/ihzWKusiHHVbcPnYcpwwlDts7k8=")
            {
                while (true)
                {
                    StringLookup.KeyValidator.ce4DmfsmSrOT856tDgfrkMb();
                }
            }
        }
    }
}
