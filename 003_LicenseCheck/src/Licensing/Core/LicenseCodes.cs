/*
 * Holds five string constants: "mt", "s", "p", "pc" and empty. Its static constructor compares a
 * value derived from the assembly's public key token with a fixed string and hangs on a mismatch.
 * Otherwise it asks LicenseManager to validate the type.
 */
using System;
using System.ComponentModel;

namespace Licensing.Core
{
    [LicenseProvider(typeof(HaHqFNONS8e4WrmMyR.LicenseKeyProvider))]
    internal class LicenseCodes
    {
        /// <summary>
        /// Because these are const, their values are copied into callers, so reading them does not
        /// run the static constructor.
        /// </summary>
        public const string TokenMt = "mt";

        public const string TokenS = "s";

        public const string TokenP = "p";

        public const string TokenPc = "pc";

        public const string TokenEmpty = "";

        public LicenseCodes() => YYRAoKyjAeas5VFv0k.StartupHelper.SLV0fFIsptsZtjvFft17();

        static LicenseCodes()
        {
            if (HTdHlIPYihTMZWRxjw.IntegrityChecker.GoKTY4Kg2C(Convert.ToBase64String(Type.GetTypeFromHandle(W3tN8ENXIxMUHwgQDh.TokenResolver.e53w34m968awCm9P85taUZe(33554439)).Assembly.GetName().GetPublicKeyToken()), "iuoYCPp1v") != "421ZTfLcLKIV8kEB9iqCFvlPtEOi2T7y/ZIYLjyB+m4=")
            {
                while (true)
                {
                    HTdHlIPYihTMZWRxjw.IntegrityChecker.ce4DmfsmSrOT856tDgfrkMb();
                }
            }

            // Reached only when the comparison matched, and throws if no valid license is granted.
            LicenseManager.Validate(Type.GetTypeFromHandle(W3tN8ENXIxMUHwgQDh.TokenResolver.e53w34m968awCm9P85taUZe(33554439)));
        }
    }
}
