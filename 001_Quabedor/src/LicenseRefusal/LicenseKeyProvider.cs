using System;
using System.ComponentModel;

namespace Licensing
{
    /// <summary>
    /// The part of the licence provider that answers LicenseManager. No licence key exists in this
    /// build, so every request is refused.
    /// </summary>
    internal partial class LicenseKeyProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
            {
                throw new LicenseException(type);
            }
            return null;
        }
    }
}
