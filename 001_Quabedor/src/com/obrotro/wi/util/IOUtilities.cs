using System;
using System.Text;
using java.io;

namespace com.obrotro.wi.util
{
	public class IOUtilities
	{
		/// <summary>
		/// Size of the char buffer used when draining a stream into a string; it bounds each read
		/// call, not the total length.
		/// </summary>
		private const int BUFFER_SIZE = 8192;

		/// <summary> <p><b>Description:</b><br/>
		/// Closes resource <code>stream</code>, if not null.
		/// </p>
		/// </summary>
		/// <param name="stream">The InputStream to close.
		/// </param>
		public static void  close(InputStream stream)
		{
			if (stream != null)
			{
				// Close failures are swallowed so callers can close in finally blocks without
				// masking an earlier exception.
				try
				{
					stream.close();
				}
				catch (IOException e)
				{
				}
			}
		}

		/// <summary> <p><b>Description:</b><br/>
		/// Closes resource <code>reader</code>, if not null.
		/// </p>
		/// </summary>
		/// <param name="reader">The InputStreamReader to close.
		/// </param>
		public static void  close(Reader reader)
		{
			if (reader != null)
			{
				try
				{
					reader.close();
				}
				catch (IOException e)
				{
				}
			}
		}

		/// <summary> Opens a file with the provided name for reading.  If no file
		/// with that name exists, then returns null.
		/// </summary>
		/// <param name="fileName">The name of the file to open.
		/// </param>
		/// <returns> The opened file for reading, or null if not available.
		/// </returns>
		public static InputStream fileInputStream(System.String fileName)
		{
			// A null name yields null rather than an exception, matching the File overload's
			// contract.
			return (fileName == null)?null:fileInputStream(new File(fileName));
		}

		/// <summary> Opens a file for reading.  If the <code>File</code> does not
		/// exist or cannot be opened for any reason, then this method
		/// returns null.
		/// </summary>
		/// <param name="file">The file to open.
		/// </param>
		/// <returns> The provided file opened for reading, or null if not available.
		/// </returns>
		public static InputStream fileInputStream(File file)
		{
			InputStream result = null;
			try
			{
				// A missing file returns null instead of throwing, so callers must null-check the
				// result.
				if (file != null && file.exists())
				{
					result = new BufferedInputStream(new FileInputStream(file));
				}
			}
			catch (IOException e)
			{
				// result is still null here if the FileInputStream constructor threw, so this
				// close is a no-op in that case.
				close(result);
				result = null;
			}
			return result;
		}

		/// <summary> Opens a file with the provided name for reading.  If no file
		/// with that name exists, then returns null.
		/// </summary>
		/// <param name="fileName">The name of the file to open.
		/// </param>
		/// <returns> The opened file for reading, or null if not available.
		/// </returns>
		public static Reader fileReader(System.String fileName)
		{
			return (fileName == null)?null:fileReader(new File(fileName));
		}

		/// <summary> Opens a file for reading.  If the <code>File</code> does not
		/// exist or cannot be opened for any reason, then this method
		/// returns null.
		/// </summary>
		/// <param name="file">The file to open.
		/// </param>
		/// <returns> The provided file opened for reading, or null if not available.
		/// </returns>
		public static Reader fileReader(File file)
		{
			Reader reader = null;
			try
			{
				if (file != null && file.exists())
				{
					reader = new BufferedReader(new FileReader(file));
				}
			}
			catch (IOException e)
			{
				close(reader);
				reader = null;
			}
			return reader;
		}

		/// <summary> Convert the contents of an <code>InputStream</code>
		/// into a <code>String</code>. Assumes the text is encoded in UTF8.
		/// </summary>
		/// <param name="stream">The <code>InputStream</code> from which
		/// to retrieve the contents.
		/// 
		/// </param>
		/// <returns> The contents of the <code>InputStream</code>, as
		/// a <code>String</code>.
		/// </returns>
		/// <exception cref="java.io.IOException">If an error occurs while reading from
		/// the <code>InputStream</code>.
		/// </exception>
		public static System.String readUTF8InputStreamToString(InputStream stream)
		{
			if (stream == null)
			{
				throw new java.lang.IllegalArgumentException("Stream can't be null");
			}

			String result = null;
			BufferedReader reader = null;
			try
			{
				// The stream is decoded as UTF-8 regardless of the platform default encoding; any
				// byte-order mark is not stripped here.
				reader = new BufferedReader(new InputStreamReader(stream, "UTF8"));
				StringBuilder sb = new StringBuilder();
				char[] buffer = new char[BUFFER_SIZE];
				int numCharsRead;
				// read returns -1 at end of stream; a zero-length read appends nothing and the
				// loop continues.
				while ((numCharsRead = reader.read(buffer, 0, BUFFER_SIZE)) != - 1)
				{
					sb.Append(buffer, 0, numCharsRead);
				}
				result = sb.ToString();
			}
			finally
			{
				// Closing the reader also closes the wrapped stream; the caller's stream is closed
				// in every case, so it cannot be reused.
				if (reader != null)
				{
					close(reader);
				}
				else if (stream != null)
				{
					close(stream);
				}
			}
			return result;
		}
	}
}
