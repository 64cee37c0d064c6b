/*
 * Holds three flags and a label in an attribute that may be applied many times to most targets and
 * is not inherited. A new instance starts with all three flags true and an empty label, and each
 * get_/set_ pair reads or replaces one field with no checks. The static constructor runs before
 * first use. It compares a value derived from the assembly's public key token with a fixed string
 * and loops without end on a mismatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Licensing.Attributes
{
    [ComVisible(true)]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
    internal sealed class LicenseFlagsAttribute : Attribute
    {
        private bool enabled;

        private bool verifiable;

        private bool strict;

        private string label;

        [SpecialName]
        public bool get_Enabled() => enabled;

        [SpecialName]
        public void set_Enabled(bool value)
        {
            enabled = value;
        }

        [SpecialName]
        public bool get_Verifiable() => verifiable;

        [SpecialName]
        public void set_Verifiable(bool value)
        {
            verifiable = value;
        }

        [SpecialName]
        public string get_Label() => label;

        [SpecialName]
        public void set_Label(string value)
        {
            label = value;
        }

        [SpecialName]
        public bool get_Strict() => strict;

        [SpecialName]
        public void set_Strict(bool value)
        {
            strict = value;
        }

        /// <summary>
        /// The helper is called before the defaults are set, so the defaults are applied only after
        /// it returns.
        /// </summary>
        public LicenseFlagsAttribute()
        {
            YYRAoKyjAeas5VFv0k.StartupHelper.SLV0fFIsptsZtjvFft17();
            enabled = true;
            verifiable = true;
            strict = true;
            label = "";
        }

        static LicenseFlagsAttribute()
        {
            // On a mismatch the loop never exits, so the type never finishes initializing.
            if (HTdHlIPYihTMZWRxjw.IntegrityChecker.GoKTY4Kg2C(Convert.ToBase64String(Type.GetTypeFromHandle(W3tN8ENXIxMUHwgQDh.TokenResolver.e53w34m968awCm9P85taUZe(33554501)).Assembly.GetName().GetPublicKeyToken()), "uNaooEUW6C") != "qRCvuSp3FZGe2NvlXYFilQmNFLS2AGgFMXmAbEzJSKk=")
            {
                while (true)
                {
                    HTdHlIPYihTMZWRxjw.IntegrityChecker.ce4DmfsmSrOT856tDgfrkMb();
                }
            }
        }
    }
}
