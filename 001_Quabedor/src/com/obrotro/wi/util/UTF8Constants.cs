using System;

 namespace com.obrotro.wi.util
{

    /// <summary> Utility class for handling UTF8 encoded text.
    /// 
    /// </summary>
    public class UTF8Constants
    {

        public const System.String UTF8 = "UTF8";

        /// <summary>
        /// The three-byte UTF-8 byte-order mark, stored as signed bytes to match Java byte arrays.
        /// </summary>
        public static readonly sbyte[] UTF8BOM = new sbyte[]{unchecked((sbyte) 0xEF), unchecked((sbyte) 0xBB), unchecked((sbyte) 0xBF)};

        /// <summary> Private constructor to prevent direct instantiation.
        /// </summary>
        private UTF8Constants() { }
    }
}
