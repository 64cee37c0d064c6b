/*
 * Reads or holds an attribute that can be applied more than once to assemblies, types, members,
 * parameters and delegates, carrying three flags and a feature string. Derived types do not
 * inherit it. A new instance starts with every flag true and an empty feature. Its static
 * constructor checks the assembly's public key token before the type is first used.
 */
using System;

namespace Attributes
{
    [AttributeUsage(AttributeTargets.Assembly | 
        AttributeTargets.Class | AttributeTargets.Struct | 
        AttributeTargets.Enum |
        AttributeTargets.Method | AttributeTargets.Property | 
        AttributeTargets.Field | AttributeTargets.Event | 
        AttributeTargets.Interface | AttributeTargets.Parameter | 
        AttributeTargets.Delegate, AllowMultiple = true,
        Inherited = false)]
    [global::System.Runtime.InteropServices.ComVisible(true)]
    internal sealed class ObfuscationSettingsAttribute : Attribute
    {
        private bool applyToMembers;
        public bool ApplyToMembers
        {
            get { return applyToMembers; }
            set { applyToMembers = value; }
        }

        private bool stripAfterObfuscation;
        public bool StripAfterObfuscation
        {
            get { return stripAfterObfuscation; }
            set { stripAfterObfuscation = value; }
        }

        private bool exclude;
        public bool Exclude
        {
            get { return exclude; }
            set { exclude = value; }
        }

        private string feature;
        public string Feature
        {
            get { return feature; }
            set { feature = value; }
        }
        /// <summary>
        /// These defaults are set before any named arguments in an attribute usage are assigned, so
        /// a usage that names no property keeps all three flags true and the feature empty.
        /// </summary>
        public ObfuscationSettingsAttribute()
        {
            // default is everything
            applyToMembers = true;
            stripAfterObfuscation = true;
            exclude = true;
            feature = "";
        }
        static ObfuscationSettingsAttribute()
        {
            // The assembly's public key token, as Base64, is passed with a fixed string to
            // ProtectionHelper.USSC7wKV91 and the result is compared with a stored value. On a
            // mismatch the loop below has no exit condition, so the type initializer does not
            // finish normally.
            if (QPispxbdq8c1J1y6QB.ProtectionHelper.USSC7wKV91(System.Convert.ToBase64String(typeof(ObfuscationSettingsAttribute).Assembly.GetName().GetPublicKeyToken()), "bXdRBF5af") != "SGo5FRzK1FaPGpQyZcJmxqaKy92d4eIDYVJZHh9beKg=")
            {
                while (true)
                {
                    QPispxbdq8c1J1y6QB.ProtectionHelper.ce4DmfsmSrOT856tDgfrkMb();
                }
            }
        }
    }
}
