using System;

using java.util;

namespace com.obrotro.wi.util.path
{
	
	/// <summary>
	/// A path held as a list of components split on a single separator character; empty components
	/// are dropped, so "a//b/" gives ["a", "b"].
	/// </summary>
	public class TokenizedPath
	{
		public TokenizedPath(System.Char pathSeparatorChar)
		{
			pathSeparator = System.Convert.ToString(pathSeparatorChar);
		}
		
		public TokenizedPath(System.String pathStr, System.Char pathSeparatorChar)
		{
			pathSeparator = System.Convert.ToString(pathSeparatorChar);
			// Validation is off here, so the exception cannot occur; the catch only satisfies the
			// checked signature.
			try
			{
				buildTokenizedPath(pathStr, false);
			}
			catch (InvalidPathException e)
			{
			}
		}
		
		public TokenizedPath(System.String pathStr, System.Char pathSeparatorChar, bool validate)
		{
			pathSeparator = System.Convert.ToString(pathSeparatorChar);
			buildTokenizedPath(pathStr, validate);
		}
		
		public TokenizedPath(TokenizedPath path)
		{
			pathSeparator = path.pathSeparator;
			// Copies component references into this path's own list, so later changes to either
			// list do not affect the other.
			pathAsList.addAll(path.pathAsList);
		}
		
		public TokenizedPath(TokenizedPath rootPath, System.String descendantPathStr)
			: this(rootPath)
		{
			try
			{
				buildTokenizedPath(descendantPathStr, false);
			}
			catch (InvalidPathException e)
			{
			}
		}
		
		public TokenizedPath(TokenizedPath rootPath, System.String descendantPathStr, bool validate): this(rootPath)
		{
			buildTokenizedPath(descendantPathStr, validate);
		}
		
		public TokenizedPath(TokenizedPath rootPath, TokenizedPath descendantPath): this(rootPath)
		{
			pathAsList.addAll(descendantPath.pathAsList);
		}

        System.String pathSeparator;
        List pathAsList = new ArrayList();


		/// <summary> Returns this path as a String.
		/// 
		/// </summary>
		/// <returns> The path delimited with the provided path separator.
		/// </returns>
		public override System.String ToString()
		{
			// Uses the first character of the stored separator, which is always a single character
			// converted from a char.
			return toString(pathSeparator[0]);
		}

		public virtual System.String toString(System.Char pathSeparatorChar)
		{
			System.Text.StringBuilder pathSB = new System.Text.StringBuilder();
			Iterator iter = pathAsList.iterator();
			while (iter.hasNext())
			{
				System.String info = (System.String) iter.next();
				pathSB.Append(info);
				if (iter.hasNext())
				{
					pathSB.Append(pathSeparatorChar);
				}
			}
			return pathSB.ToString();
		}

		public  override bool Equals(System.Object obj)
		{
			// Equality is case-sensitive and includes the separator, while getAncestry compares
			// components ignoring case.
			if (obj is TokenizedPath)
			{
				TokenizedPath tPath = (TokenizedPath) obj;
				return tPath.pathAsList.Equals(pathAsList) && tPath.pathSeparator.Equals(pathSeparator);
			}
			return false;
		}

        public override int GetHashCode()
        {
            return pathSeparator.GetHashCode() ^ pathAsList.GetHashCode();
        }

		/// <summary> Identifies whether there is no path.
		/// </summary>
		/// <returns> true if there is no path
		/// </returns>
		public virtual bool isBlank()
		{
			return pathAsList.isEmpty();
		}
		

		/// <summary> Identifies whether or not this path has a parent.
		/// </summary>
		/// <returns> true if there is a parent, false if there is not
		/// </returns>
		public virtual bool hasParent()
		{
			// A single-component path has no parent, so getParent throws for it as well as for a
			// blank path.
			return pathAsList.size() > 1;
		}
		
		/// <summary> Returns a TokenizedPath for the parent path of this path.
		/// </summary>
		/// <returns> parent path
		/// </returns>
		public virtual TokenizedPath getParent()
		{
			if (!hasParent())
			{
				throw new java.lang.IllegalStateException("No parent node");
			}
			// subList is a view; the private constructor copies it so the parent does not share
			// the list with this path.
			return new TokenizedPath(pathAsList.subList(0, pathAsList.size() - 1), pathSeparator);
		}
        
		/// <summary> Returns the leaf name.
		/// </summary>
		/// <returns> The leaf name, or an empty string if the path is blank.
		/// 
		/// </returns>
		/// <seealso cref="isBlank()">
		/// </seealso>
		public virtual System.String getLeafName()
		{
			return isBlank() ? "" : (System.String) pathAsList.get(pathAsList.size() - 1);
		}
        
		/// <summary> Returns the name of the first component, for convenience.
		/// </summary>
		/// <returns> The root name, or an empty string if the path is blank.
		/// 
		/// </returns>
		/// <seealso cref="isBlank()">
		/// </seealso>
		public virtual System.String getRootName()
		{
			return isBlank() ? "" : (System.String) pathAsList.get(0);
		}


        private TokenizedPath(String pathSeparator)
        {
            this.pathSeparator = pathSeparator;            
        }

		/// <summary> Constructs a tokenized path from a part of its original parent.
		/// </summary>
		/// <param name="pathAsList"> The full path components.
		/// </param>
		/// <param name="pathSeparator"> The path separator token.
		/// </param>
        private TokenizedPath(List pathAsList, System.String pathSeparator)
        {
            this.pathAsList = new ArrayList();
            this.pathAsList.addAll(pathAsList);
            this.pathSeparator = pathSeparator;
        }

		/// <summary> Compares this path with another path for ancestry.</summary>
		
		public virtual PathAncestry getAncestry(TokenizedPath other)
		{
			
			// Both paths are walked in step until a component differs or the shorter one ends.
			int thisPos = 0;
			int otherPos = 0;
			
			bool b = true;
			while (b && other.pathAsList.size() > otherPos && pathAsList.size() > thisPos)
			{
				System.String thisToken = (System.String) other.pathAsList.get(otherPos++);
				System.String otherToken = (System.String) pathAsList.get(thisPos++);

				// Components compare ordinally ignoring case, so "A/b" and "a/B" count as equal.
				if (System.String.Compare(thisToken, otherToken, System.StringComparison.OrdinalIgnoreCase) != 0)
					b = false;
			}
			
			if (b)
			{
				if (thisPos < pathAsList.size())
				{
					// current is a descendant of the other.
					return new PathAncestry(true, false, new TokenizedPath(pathAsList.subList(thisPos, pathAsList.size())
						, pathSeparator));
				}
				else if (otherPos < other.pathAsList.size())
				{
					// current is an ancestor of the other
					return new PathAncestry(false, true, new TokenizedPath(other.pathAsList.subList(otherPos, other.pathAsList.size())
						, pathSeparator));
				}
				else
				{
					return new PathAncestry(false, false, new TokenizedPath(pathSeparator));
				}
			}
			// Null means the paths diverge and neither contains the other; callers must check for
			// it.
			return null;
		}
		
		private void  buildTokenizedPath(System.String pathStr, bool validate)
		{
			// StringTokenizer treats every character of pathSeparator as a delimiter and skips
			// empty tokens.
			StringTokenizer pathTokenizer = new StringTokenizer(pathStr, pathSeparator);
			while (pathTokenizer.hasMoreTokens())
			{
				System.String pathElement = pathTokenizer.nextToken();
				
				// validate the path
				if (validate)
				{
					// Only leading and trailing spaces are rejected; tabs and inner spaces pass.
					if ((pathElement.StartsWith(" ")) || (pathElement.EndsWith(" ")))
					{
						throw new InvalidPathException(pathElement);
					}
				}
				
				pathAsList.add(pathElement);
			}
		}
	}
}
