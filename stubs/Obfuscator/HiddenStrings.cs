// Stand-in for the obfuscator's runtime (outside code): the hidden-string lookups.
// The product hides its own strings behind these calls; this stand-in gives back no text and
// decodes nothing, so a job that needs a hidden string cannot give its result.
namespace StringLookup
{
    public static class KeyValidator
    {
        public static string o97dDnWl2H(int index)
        {
            return string.Empty;
        }
    }
}

namespace NGYesUxL1aAGwyPEW4
{
    public static class NnKAtLdOsNKvnSRu7G
    {
        public static string PEAYW4UQgZ(int index)
        {
            return string.Empty;
        }

        /// <summary>Control-flow guard: false lets the guarded form build its controls.</summary>
        public static bool N4kYqUxn6v(int index)
        {
            return false;
        }
    }
}

namespace nyHIlauFbDeoQAJwKw
{
    public static class we56DWMYTur9C6rqcG
    {
        /// <summary>Start-up hook of the obfuscator: nothing to do here.</summary>
        public static void SLV0fFIsptsZtjvFft17()
        {
        }
    }
}
