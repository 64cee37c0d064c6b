/*
 * Signals a path element with a leading or trailing space during validated tokenizing.
 */
using System;

namespace com.obrotro.wi.util.path
{
	
	public class InvalidPathException:java.lang.Exception
	{
        public InvalidPathException(System.String pathElement) : base("Invalid path element: " + pathElement)
        {
        }
	}
}
