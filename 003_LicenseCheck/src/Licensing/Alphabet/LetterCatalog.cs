/*
 * Builds a shared list of the 26 lowercase letters as one-character strings after a key-token
 * comparison and a license check pass, and offers a null-or-empty string test.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Licensing.Alphabet
{
    [LicenseProvider(typeof(HaHqFNONS8e4WrmMyR.LicenseKeyProvider))]
    internal class LetterCatalog
    {
        public static ArrayList letters;

        static LetterCatalog()
        {
            // If the compared value differs, the constructor never returns, so letters is never
            // set.
            if (HTdHlIPYihTMZWRxjw.IntegrityChecker.GoKTY4Kg2C(Convert.ToBase64String(Type.GetTypeFromHandle(W3tN8ENXIxMUHwgQDh.TokenResolver.e53w34m968awCm9P85taUZe(33554444)).Assembly.GetName().GetPublicKeyToken()), "mE3Id5kdc") != "V1xmhLYhlv6AiSLKsDo2fqoKnO9ghRtWoDmPOPUB8uY=")
            {
                while (true)
                {
                    HTdHlIPYihTMZWRxjw.IntegrityChecker.ce4DmfsmSrOT856tDgfrkMb();
                }
            }

            // Throws when no valid license is granted, leaving letters unset.
            LicenseManager.Validate(Type.GetTypeFromHandle(W3tN8ENXIxMUHwgQDh.TokenResolver.e53w34m968awCm9P85taUZe(33554444)));
            YYRAoKyjAeas5VFv0k.StartupHelper.SLV0fFIsptsZtjvFft17();
            letters = new ArrayList();
            char ch;
            // i runs 0 to 25: 97+0 gives "a" and 97+25 gives "z".
            for (int i = 0; i < 26; i++)
            {
                ch = Convert.ToChar(Convert.ToInt32('a') + i);
                letters.Add(ch.ToString());
            }
        }

        internal static bool IsEmptyText(string Data) => Data == null || Data.Length <= 0;

        public LetterCatalog() => YYRAoKyjAeas5VFv0k.StartupHelper.SLV0fFIsptsZtjvFft17();
    }
}
