using System;
using System.Globalization;

using java.io;
using java.util;

using Strings = com.obrotro.wing.util.Strings;

namespace com.obrotro.wi.util
{
	
	/// <summary>
	/// A resource bundle read from UTF-8 properties text, with a leading BOM skipped, and optional
	/// case-insensitive keys.
	/// </summary>
	public class UTF8PropertyResourceBundle:ResourceBundle
	{
		/// <summary>
		/// Captured once at class load; keys are upper-cased with this culture, so lookups depend
		/// on it staying the same.
		/// </summary>
		private static readonly CultureInfo LOCALE = CultureInfo.CurrentCulture;

		private const System.String KEY_VALUE_SEPARATOR = "=";
		
		private HashMap resourceMap;
		private bool keysIgnoreCase;
		/// <summary>
		/// Collects keys seen more than once; the last value read for such a key wins in the map.
		/// </summary>
		private Set duplicateKeys = new HashSet();
		
		/// <summary> Constructs <code>UTF8PropertyResourceBundle</code> from the passed
		/// input stream.  Per the contract of the built-in
		/// <code>PropertyResourceBundle</code>, the input stream must be
		/// in UTF8 Unicode encoding.  The input stream should be
		/// formatted one resource per line, using the standard constructs
		/// as defined in the Properties class.
		/// 
		/// </summary>
		/// <param name="is">InputStream from which the properties are read.
		/// </param>
		/// <param name="keysIgnoreCase">True to match keys in case-insensitive fashion.
		/// 
		/// </param>
		/// <exception cref="IOException">If invalid input or an exception occurs while reading.
		/// </exception>
		/// <seealso cref="java.util.PropertyResourceBundle.PropertyResourceBundle()">
		/// </seealso>
		public UTF8PropertyResourceBundle(InputStream @is, bool keysIgnoreCase):this(null, @is, keysIgnoreCase)
		{
		}
		
		/// <summary> Constructs <code>UTF8PropertyResourceBundle</code> from the passed
		/// input stream, using the specified parent.  Per the contract of
		/// the built-in <code>PropertyResourceBundle</code>, the input
		/// stream must be in UTF8 Unicode encoding.  The input stream
		/// should be formatted one resource per line, using the standard
		/// constructs as defined in the Properties class.
		/// </summary>
		/// <param name="parent"> ResourceBundle which is the parent of this
		/// bundle.
		/// </param>
		/// <param name="is">InputStream from which the properties are read.
		/// </param>
		/// <param name="keysIgnoreCase">True to match keys in case-insensitive fashion.
		/// 
		/// </param>
		/// <exception cref="IOException">If invalid input or an exception occurs while reading.
		/// </exception>
		/// <seealso cref="java.util.PropertyResourceBundle.PropertyResourceBundle()">
		/// </seealso>
		public UTF8PropertyResourceBundle(ResourceBundle parent, InputStream @is, bool keysIgnoreCase): this(parent, @is, keysIgnoreCase, true)
		{
		}
		
		/// <summary> Constructs <code>UTF8PropertyResourceBundle</code> from the passed
		/// input stream, using the specified parent.  Per the contract of
		/// the built-in <code>PropertyResourceBundle</code>, the input
		/// stream must be in UTF8 Unicode encoding.  The input stream
		/// should be formatted one resource per line, using the standard
		/// constructs as defined in the Properties class.
		/// </summary>
		/// <param name="parent"> ResourceBundle which is the parent of this
		/// bundle.
		/// </param>
		/// <param name="is">InputStream from which the properties are read.
		/// </param>
		/// <param name="keysIgnoreCase">True to match keys in case-insensitive fashion.
		/// </param>
		/// <param name="removeLeadingWhitespace">If true then the resource values
		/// that spill onto multiple lines through backslash escaping will have
		/// any leading whitespace stripped.
		/// 
		/// </param>
		/// <exception cref="IOException">If invalid input or an exception occurs while reading.
		/// </exception>
		/// <seealso cref="java.util.PropertyResourceBundle.PropertyResourceBundle()">
		/// </seealso>
		public UTF8PropertyResourceBundle(ResourceBundle parent, InputStream @is, bool keysIgnoreCase, bool removeLeadingWhitespace): this(parent, @is, keysIgnoreCase, removeLeadingWhitespace, true)
		{
		}
		
		/// <summary> Constructs <code>UTF8PropertyResourceBundle</code> from the passed
		/// input stream, using the specified parent.  Per the contract of
		/// the built-in <code>PropertyResourceBundle</code>, the input
		/// stream must be in UTF8 Unicode encoding.  The input stream
		/// should be formatted one resource per line, using the standard
		/// constructs as defined in the Properties class.
		/// </summary>
		/// <param name="parent"> ResourceBundle which is the parent of this
		/// bundle.
		/// </param>
		/// <param name="is">InputStream from which the properties are read.
		/// </param>
		/// <param name="keysIgnoreCase">True to match keys in case-insensitive fashion.
		/// </param>
		/// <param name="removeLeadingWhitespace">If true then the resource values
		/// that spill onto multiple lines through backslash escaping will have
		/// any leading whitespace stripped.  NOTE: This parameter is ignored
		/// if the backslashEscapes parameter is false.
		/// </param>
		/// <param name="backslashEscapes">If true then backslashes will be interpreted
		/// as an escape character.  If false then backslashes will be treated as
		/// a normal character.
		/// 
		/// </param>
		/// <exception cref="IOException">If invalid input or an exception occurs while reading.
		/// </exception>
		/// <seealso cref="java.util.PropertyResourceBundle.PropertyResourceBundle()">
		/// </seealso>
		public UTF8PropertyResourceBundle(ResourceBundle parent, InputStream @is, bool keysIgnoreCase, bool removeLeadingWhitespace, bool backslashEscapes)
		{
			if (@is == null)
			{
				throw new java.lang.IllegalArgumentException("Input stream cannot be null");
			}
			
			// The reader, and with it the caller's stream, is closed once parsing ends, even when
			// parsing fails.
			parseProperties(new UTF8InputStreamReader(@is), keysIgnoreCase, removeLeadingWhitespace, backslashEscapes);
			if (parent != null)
			{
				setParent(parent);
			}
		}
		
		/// <summary> Internal method called from the constructors to handle
		/// the mechanics of reading the input stream.
		/// </summary>
		/// <param name="reader">Reader from which the properties are read.
		/// </param>
		/// <param name="keysIgnoreCase">True to match keys in case-insensitive fashion.
		/// </param>
		/// <param name="removeLeadingWhitespace">If true then the resource values
		/// that spill onto multiple lines through backslash escaping will have
		/// any leading whitespace stripped.  NOTE: This parameter is ignored
		/// if the backslashEscapes parameter is false.
		/// </param>
		/// <param name="backslashEscapes">If true then backslashes will be interpreted
		/// as an escape character.  If false then backslashes will be treated as
		/// a normal character.
		/// 
		/// </param>
		/// <exception cref="IOException">If invalid input or an exception occurs while reading.
		/// </exception>
		private void  parseProperties(Reader reader, bool keysIgnoreCase, bool removeLeadingWhitespace, bool backslashEscapes)
		{
			this.keysIgnoreCase = keysIgnoreCase;
			BufferedReader _in = null;
			try
			{
				_in = new BufferedReader(reader);
				resourceMap = new HashMap();
				System.String thisProp = null;
				while ((thisProp = readNextProperty(_in, removeLeadingWhitespace, backslashEscapes)) != null)
				{
					System.String canonicalKey = null;
					System.String actualKey = null;
					// readNextProperty ensures "=" is present, so delimIndex is never -1; the key
					// ends at the first "=", so the value may contain more of them.
					int delimIndex = thisProp.IndexOf(KEY_VALUE_SEPARATOR);
					actualKey = thisProp.Substring(0, (delimIndex) - (0)).Trim();
					// With case-insensitive keys, "Title" and "TITLE" map to one entry and are
					// recorded as duplicates.
					canonicalKey = (!keysIgnoreCase)?actualKey:actualKey.ToUpper(LOCALE);
					// A stored value is never null, so a non-null get means the key was already
					// read.
					if (resourceMap.get(canonicalKey) != null)
					{
						duplicateKeys.add(actualKey);
					}
					// The value is trimmed before unescaping; an escaped trailing space such as "\ "
					// then ends in a lone backslash, which unescapeBackslashes turns back into the
					// space.
					System.String val = thisProp.Substring(delimIndex + 1).Trim();
					if (backslashEscapes)
					{
						val = unescapeBackslashes(val);
					}
					resourceMap.put(canonicalKey, val);
				}
			}
			finally
			{
				IOUtilities.close(_in);
			}
		}
		
		/// <summary> Returns the next property read off the stream.  This
		/// handles correctly interpreting multi-line properties that
		/// explicitly extend across multiple lines as well as those
		/// that are implicitly split among multiple lines.
		/// 
		/// </summary>
		/// <param name="reader">  BufferedReader from which to read.
		/// </param>
		/// <param name="removeLeadingWhitespace"> If true then removes the leading
		/// whitespace of spilled over lines.
		/// </param>
		/// <param name="backslashEscapes">If true then backslashes will be interpreted
		/// as an escape character.  If false then backslashes will be treated as
		/// a normal character.
		/// 
		/// </param>
		/// <returns> Next full property or null if no more.
		/// </returns>
		/// <exception cref="IOException">If any exceptions occur while reading.
		/// </exception>
		private System.String readNextProperty(BufferedReader reader, bool removeLeadingWhitespace, bool backslashEscapes)
		{
			System.String thisLine = null;
			// keep going until we get a real line 
			// or EOF
			do 
			{
				thisLine = reader.readLine();
				if (thisLine == null)
				{
					return null;
				}
				// Leading whitespace is trimmed before the comment check, so an indented "#" line
				// is still a comment. Trailing whitespace stays, so an escaped trailing space
				// such as "\ " is not taken for a continuation.
				thisLine = thisLine.TrimStart();
			}
			while (ignoreLine(thisLine));
			
			// make sure we don't have invalid input
			if (! Strings.contains(thisLine, "="))
			{
				throw new IOException("Invalid line found in input: " + thisLine);
			}
			
			// Continuations are joined before the key is split, so a key may also span lines.
			while (backslashEscapes && isContinuationLine(thisLine))
			{
				// chop trailing line continuation chars
				
				// read next property from file
				System.String nextLine = reader.readLine();
				// A continuation on the last line just drops the trailing backslash.
				if (nextLine == null)
				{
					nextLine = "";
				}

                // Removes only the final backslash; any earlier escaped backslashes are left for
                // unescapeBackslashes.
                System.String restOfLine = thisLine.Substring(0, (thisLine.Length - 1) - (0));

                if (removeLeadingWhitespace)
                {
                    int start = 0;
                    while (start < nextLine.Length && (nextLine[start] == ' ' || nextLine[start] == '\t'))
                    {
                        start++;
                    }
                    nextLine = nextLine.Substring(start);
                }
                
                // Trailing spaces of a continued line are kept unless it too ends in a backslash.
                thisLine = new System.Text.StringBuilder(restOfLine).Append(nextLine).ToString();

            }
            return thisLine;
        }
    
		private bool ignoreLine(System.String line)
		{
			// Lines starting with "#" or "!" are comments, as in standard properties files.
			bool result = line.StartsWith("#") || line.StartsWith("!");

			result = result || Strings.isEmptyOrWhiteSpace(line);

			return result;
		}
		
		public virtual Set getDuplicateKeys()
		{
            return duplicateKeys;
		}
		
		
		private System.String unescapeBackslashes(System.String str)
		{
			System.Char c;
			
			int len = str.Length;
			System.Text.StringBuilder tempStr = new System.Text.StringBuilder(len);
			for (int i = 0; i < len; i++)
			{
				c = str[i];

				if (c == '\\' )
				{
					// A backslash left last by the trim stood before a trimmed space. Any escape other
					// than t, n or r yields the escaped character itself, so "\\=" gives "\=".
					c = (i + 1 < len) ? str[++i] : ' ';
					if (c == 't')
					{
						c = '\t';
					}
					else if (c == 'n')
					{
						c = '\n';
					}
					else if (c == 'r')
					{
						c = '\r';
					}
					tempStr.Append(c);
				}
				else
				{
					tempStr.Append(c);
				}
			}
			
			return tempStr.ToString();
		}
		
		private bool isContinuationLine(System.String line)
		{
			int count = 0;
			int end = line.Length - 1;
			// Counts trailing backslashes: an odd count such as "a\\\" continues, an even count
			// such as "a\\" is an escaped backslash.
			while ((end >= 0) && (line[end--] == '\\'))
			{
				count++;
			}
			return (((count % 2) == 1)?true:false);
		}
		
		
		public virtual Map getAsMap()
		{
			// Returns a copy; keys are upper-cased when case-insensitive, while inherited parent
			// keys keep their original case.
			HashMap result = new HashMap(resourceMap);
			
			if (parent != null)
			{
				Enumeration e = parent.getKeys();
				while (e.hasMoreElements())
				{
					System.String key = (System.String) e.nextElement();
					System.String canonicalKey = (!keysIgnoreCase)?key:key.ToUpper(LOCALE);
					// Keys present in this bundle override the parent's, compared in canonical
					// form.
					if (!resourceMap.containsKey(canonicalKey))
					{
						System.Object obj = parent.getObject(key);
						result.put(key, obj);
					}
				}
			}
			return result;
		}
		
		public override Enumeration getKeys()
		{
			Map map = getAsMap();
			Vector tmpList = new Vector(map.keySet());
			return tmpList.elements();
		}
		
		/// <summary>
		/// ResourceBundle falls back to the parent when this returns null.
		/// </summary>
		override public System.Object handleGetObject(System.String key)
		{
			if (keysIgnoreCase)
			{
				key = key.ToUpper(LOCALE);
			}
			return resourceMap.get(key);
		}
	}
}
