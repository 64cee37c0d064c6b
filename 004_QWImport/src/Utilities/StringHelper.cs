/*
 * Provides parsing helpers that return false instead of throwing on badly formatted text, and a
 * splitter that drops empty pieces. License validation in the static constructor runs before first
 * use.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Utilities
{
    [LicenseProvider(typeof(yfUrAT4qMYme8dIxM8.LicenseService))]
    internal class StringHelper
    {
        /// <summary>
        /// Only FormatException is caught. Null text still throws ArgumentNullException, and an
        /// out-of-range value such as "3000000000" throws OverflowException. Parsing follows the
        /// current culture.
        /// </summary>
        public static bool TryParseInt(string text, out int result)
        {
            try
            {
                result = int.Parse(text);
                return true;
            }
            catch (FormatException)
            {
                result = 0;
                return false;
            }
        }

        /// <summary>
        /// Parsing follows the current culture, so "1,5" may parse or fail depending on the
        /// locale's decimal separator. Null text still throws.
        /// </summary>
        public static bool TryParseDouble(string text, out double result)
        {
            try
            {
                result = double.Parse(text);
                return true;
            }
            catch (FormatException)
            {
                result = 0.0;
                return false;
            }
        }

        /// <summary>
        /// Empty pieces are dropped, so "a,,b" split on ',' gives "a" and "b"; pieces made only of
        /// spaces are kept. Null text throws.
        /// </summary>
        public static string[] SplitNonEmpty(string text, char [] separators)
        {
            string[] parts = text.Split(separators);
            ArrayList items = new ArrayList();
            foreach (string part in parts)
            {
                if (part != null && part != "")
                {
                    items.Add(part);
                }
            }
            return (string [])items.ToArray(typeof(string));
        }

        /// <summary>
        /// Whitespace is not treated as empty, so " " returns false.
        /// </summary>
        public static bool IsNullOrEmpty(string text)
        {
            if (text == null || text.Length == 0)
            {
                return true;
            }
            return false;
        }
        static StringHelper()
        {
            if (QPispxbdq8c1J1y6QB.ProtectionHelper.USSC7wKV91(System.Convert.ToBase64String(typeof(StringHelper).Assembly.GetName().GetPublicKeyToken()), "KVMjEVV08") != "5jzWWULiRmcoyCITX7Ub4bHRgw9lts7AvqAxJ0Qg9cA=")
            {
                while (true)
                {
                    QPispxbdq8c1J1y6QB.ProtectionHelper.ce4DmfsmSrOT856tDgfrkMb();
                }
            }
            LicenseManager.Validate(typeof(StringHelper));
        }
    }
}
