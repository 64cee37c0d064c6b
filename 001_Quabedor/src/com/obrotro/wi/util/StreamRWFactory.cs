/*
 * Chooses a reader or writer for a byte stream by charset name. It returns the UTF8 subclasses
 * when the name equals UTF8Constants.UTF8 and the plain Java classes otherwise. A null name, which
 * the one-argument overloads pass, becomes the file.encoding system property.
 */
using System;
using java.io;

namespace com.obrotro.wi.util
{

    public class StreamRWFactory
    {

        public static InputStreamReader getInputStreamReader(InputStream @in)
        {
            return getInputStreamReader(@in, null);
        }

        public static InputStreamReader getInputStreamReader(InputStream @in, System.String charsetName)
        {
            if (charsetName == null)
            {
                charsetName = java.lang.System.getProperty("file.encoding");
            }
            if (isUTF8(charsetName))
            {
                // This reader skips a leading UTF-8 byte order mark if one is present.
                return new UTF8InputStreamReader(@in);
            }
            else
            {
                return new InputStreamReader(@in, charsetName);
            }
        }

        public static OutputStreamWriter getOutputStreamWriter(OutputStream @out)
        {
            return getOutputStreamWriter(@out, null);
        }

        public static OutputStreamWriter getOutputStreamWriter(OutputStream @out, System.String charsetName)
        {
            if (charsetName == null)
            {
                charsetName = java.lang.System.getProperty("file.encoding");
            }
            if (isUTF8(charsetName))
            {
                // This writer puts the byte order mark on the stream as soon as it is built.
                return new UTF8OutputStreamWriter(@out);
            }
            else
            {
                return new OutputStreamWriter(@out, charsetName);
            }
        }

        private static bool isUTF8(System.String charsetName)
        {
            // The match is exact and case-sensitive, so "UTF-8" or "utf8" take the plain classes.
            return charsetName.Equals(UTF8Constants.UTF8);
        }

        /// <summary> Private constructor to prevent direct instantiation.
        /// </summary>
        private StreamRWFactory() { }
    }
}
