using System;

 namespace com.obrotro.wi.util
{
	
	/// <summary>
	/// A version number made of integer components, compared numerically component by component.
	/// </summary>
	public class VersionNumber:java.lang.Comparable
	{
		public const char DEFAULT_DELIMITER = '.';
		
		private readonly int[] components;
		private readonly System.String delimiterStr;
		private readonly System.String orignalStr;

		// Method: VersionNumber(string, int, char)
		/// <summary> Parses the provided sting as a version number with the specified delimiter.
		/// </summary>
		/// <param name="version">The String to parse
		/// </param>
		/// <param name="count">The number of components in the version number, starting
		/// from the first components.  If the provided count is greater than the
		/// number of actual components in the version number then all components
		/// are parsed.  A count of -1 specifies to parse all components.  
		/// A count of zero legal but nonsensical.
		/// </param>
		/// <param name="delimiter">The component delimiter
		/// </param>
		/// <exception cref="NumberFormatException">If a parsed component is not a number.
		/// </exception>
		public VersionNumber(System.String version, int count, char delimiter)
		{
			System.String s = delimiter.ToString();
			this.delimiterStr = s;
			// Empty components are skipped by StringTokenizer, so "1..2" parses as [1, 2].
			java.util.StringTokenizer st = new java.util.StringTokenizer(version, s);
			int tokenCount = st.countTokens();
			// count -1, or a count larger than available, parses all tokens; for example "1.2.3"
			// with count 2 gives [1, 2].
			int parsedCount = ((count != - 1) && (tokenCount >= count)) ? count : tokenCount;

			components = new int[parsedCount];
			for (int i = 0; i < parsedCount; i++)
			{
				// A non-numeric component such as "1.2b" throws NumberFormatException.
				components[i] = java.lang.Integer.parseInt(st.nextToken());
			}
			
			// We parsed all components that the version number had, so
			// we retain the original String.
			if (tokenCount == parsedCount)
			{
				// The original text is kept so ToString reproduces it exactly, such as leading
				// zeros in "1.05".
				orignalStr = version;
			}
			// Otherwise we ignored some of the components, we can no
			// longer be sure that the original string represents the entire
			// version number that we just parsed.
			else
			{
				orignalStr = null;
			}
		}
		
		// Method: VersionNumber(int[])
		/// <summary> Creates a <code>VersionNumber</code> from the provided version number components.
		/// </summary>
		/// <param name="components">The version number as an array of <code>int</code>s.
		/// </param>
		public VersionNumber(int[] components)
		{
			// The array is kept, not copied, so later changes by the caller alter this version.
			this.components = components;
			this.delimiterStr = System.Convert.ToString(VersionNumber.DEFAULT_DELIMITER);
			this.orignalStr = null;
		}
		
		// Method: VersionNumber(string)
		/// <summary> Creates a <code>VersionNumber</code> by parsing the entire provided
		/// string as a version with the default delimiter.
		/// </summary>
		/// <param name="version">The String to parse
		/// </param>
		public VersionNumber(System.String version):this(version, - 1, VersionNumber.DEFAULT_DELIMITER)
		{
		}
		
		// Method: VersionNumber(string, int)
		/// <summary> Parses the provided sting as a version number with the default delimiter
		/// and with the specified number of components.
		/// </summary>
		/// <param name="version">The String to parse
		/// </param>
		/// <param name="count">The number of components in the version number, starting
		/// from the first components.  If the provided count is greater than the
		/// number of actual components in the version number then all components
		/// are parsed.  A count of -1 specifies to parse all components.  
		/// A count of zero legal but nonsensical.
		/// 
		/// </param>
		public VersionNumber(System.String version, int count):this(version, count, VersionNumber.DEFAULT_DELIMITER)
		{
		}
		
		// Method: VersionNumber(string, char)
		/// <summary> Convenience constructor that parses a version number with the specified delimiter
		/// and with the specified number of components.
		/// 
		/// </summary>
		/// <seealso cref="VersionNumber(String, int, char)">
		/// </seealso>
		public VersionNumber(System.String version, char delimiter):this(version, - 1, delimiter)
		{
		}

        // Method: VersionNumber(int[], char)
        /// <summary> Creates a <code>VersionNumber</code> from the provided version number components and with
        /// the specified delimiter.
        /// </summary>
        /// <param name="components">The version number as an array of <code>int</code>s.
        /// </param>
        /// <param name="delimiter">The delimiter to be used when printing this version number with toString();
        /// </param>
        public VersionNumber(int[] components, char delimiter)
        {
            this.components = components;
            this.delimiterStr = System.Convert.ToString(delimiter);
            this.orignalStr = null;
        }
		
		// Method: getComponent
		/// <summary> Gets the value of the specified component of the version number.
		/// </summary>
		/// <param name="index">The position of the requested component, starting with zero
		/// for the first component.
		/// 
		/// </param>
		/// <returns> The value of the requested component.
		/// </returns>
		/// <exception cref="ArrayIndexOutOfBounds">If the index is outside of the range
		/// of zero through getComponentCount() - 1.
		/// </exception>
		public virtual int getComponent(int index)
		{
			return components[index];
		}
		
		// Method: getComponentCount
		/// <summary> Gets the number of components in this version number.
		/// 
		/// </summary>
		/// <returns> The number of components in this version number.
		/// </returns>
		public virtual int getComponentCount()
		{
			return components.Length;
		}
		
		// Method: compareTo
		/// <summary> Implements the Comparable.compareTo method.  The actual versions
		/// to be compared can be of any length.  Shorter versions are considered
		/// less than longer versions.
		/// </summary>
		/// <param name="o">The VersionNumber to which this instance should be compared.
		/// </param>
		/// <returns> A negative integer, zero, or a positive integer as this object
		/// is less than, equal to, or greater than the specified object.
		/// </returns>
		/// <exception cref="ClassCastException">If the object is not a VersionNumber.
		/// </exception>
		public virtual int compareTo(System.Object o)
		{
			if (o is VersionNumber)
			{
				VersionNumber v = (VersionNumber) o;
				// Missing components count as zero, so "1.2" and "1.2.0" compare equal.
				System.Int32 limit = (v.components.Length <= components.Length)?components.Length:v.components.Length;
				for (System.Int32 i = 0; i < limit; i ++)
				{
					System.Int32 cp1 = (i >= components.Length)?0:components[i];
					System.Int32 cp2 = (i >= v.components.Length)?0:v.components[i];
					if (cp1 < cp2)
						return - 1;
					if (cp1 > cp2)
						return 1;
				}
				return 0;
			}
			// Comparing against null or any non-VersionNumber throws.
			throw new java.lang.ClassCastException();
		}
		
		// Method: hashCode
		/// <summary> Implements the Object.hashCode method.
		/// </summary>
		/// <returns> A hash code for this object
		/// </returns>
		public override int GetHashCode()
		{
			// Hash varies with trailing zero components, while compareTo treats "1.2" and "1.2.0"
			// as equal.
			int code = 0;
			for (int i = 0; i < components.Length; i ++)
			{
				// Each component is shifted by its index; for [1, 2] the code is 1 ^ 4 = 5.
				code ^= components[i] << i;
			}
			return code;
		}
		
		// Method: toString
		/// <summary> Implements the Object.toString method.
		/// </summary>
		/// <returns> This object as a version number string.
		/// 
		/// </returns>
		public override System.String ToString()
		{
			// Only the constructor that parsed every component keeps the original text; other
			// versions are rebuilt from components and the delimiter.
			if (orignalStr != null)
			{
				return orignalStr;
			}
			
			System.Text.StringBuilder newStr = new System.Text.StringBuilder();
			
			for (int i = 0; i < components.Length; i ++)
			{
				newStr.Append(components[i]);
				if (i < (components.Length - 1))
				{
					newStr.Append(delimiterStr);
				}
			}
			
			return newStr.ToString();
		}
	}
}
