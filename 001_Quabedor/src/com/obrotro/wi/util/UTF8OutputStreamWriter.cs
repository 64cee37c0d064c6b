using java.io;

using UTF8 = com.obrotro.wi.util.UTF8Constants;

 namespace com.obrotro.wi.util
{
	
	/// <summary> UTF8OutputStreamWriter writes the UTF8 prefix and encodes output in
	/// UTF8 format.
	/// 
	/// </summary>
	public class UTF8OutputStreamWriter:OutputStreamWriter
	{
		
		/// <summary> Constructs a new OutputStreamWriter that encodes
		/// data in UTF:8 and writes it to the Output Stream passed to
		/// this constructor.  Also writes the UTF8 prefix to the OutputStream.
		/// </summary>
		/// <param name="out">The OutputStream to wrap using this Writer and translate
		/// character to bytes in UTF8 format.
		/// </param>
		public UTF8OutputStreamWriter(OutputStream @out):base(@out, UTF8.UTF8)
		{
			// The BOM is written straight to the underlying stream, so it comes first, ahead of
			// any characters the writer buffers.
			@out.write(UTF8.UTF8BOM);
		}
	}
}
