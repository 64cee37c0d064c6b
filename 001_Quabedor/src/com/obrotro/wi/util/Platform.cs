using VJSystem = com.ms.vjsharp.lang.VJSystemHelper;

namespace com.obrotro.wi.util
{
    /// <summary> This is a utility class for determining what platform a
    /// certain class is operating on.  It contains methods to determine
    /// applicability of certain constraints.
    /// 
    /// </summary>
    public class Platform
    {

        /// <summary>
        /// Evaluated once when the class is loaded, so the platform answer never changes while
        /// running.
        /// </summary>
        private static bool isRunningOnDotNet = VJSystem.isNetPlatform();

        /// <summary> Private constructor to prevent direct instantiation.
        /// </summary>
        private Platform() { }

        public static bool isDotNet() { return isRunningOnDotNet; }
        public static bool isJava() { return !isRunningOnDotNet; }
    }
}
