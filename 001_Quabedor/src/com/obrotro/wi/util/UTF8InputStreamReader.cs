using System;

using java.io;

using UTF8 = com.obrotro.wi.util.UTF8Constants;

 namespace com.obrotro.wi.util
{
	
	// Class: UTF8InputStreamReader
	// <summary> (NOT THREAD SAFE) </summary>
	public class UTF8InputStreamReader:InputStreamReader
	{	
		/// <summary>
		/// The BOM must be removed before the base reader starts decoding, hence the static call
		/// inside the base-constructor argument.
		/// </summary>
		public UTF8InputStreamReader(InputStream @in):base(stripBOM(@in), UTF8.UTF8)
		{
		}
		
		/// <summary> Reads the beginning of the InputStream to see whether or not a
		/// Unicode Byte Order Mark (BOM) is present.  If it is, then it
		/// discards it.  If it is not, then it resets to its state before
		/// this method is called.
		/// 
		/// </summary>
		/// <param name="in">The InputStream for which to test for a BOM.
		/// </param>
		/// <returns> The InputStream with the BOM stripped off, or reset to the
		/// same state it was in when this method was called.
		/// 
		/// </returns>
		/// <exception cref="IOException">If any IO problems occur.
		/// </exception>
		private static InputStream stripBOM(InputStream @in)
		{
			// mark and reset need mark support, so a BufferedInputStream is added only when the
			// stream lacks it.
			InputStream markableStream = (!@in.markSupported())?new BufferedInputStream(@in):@in;
			
			// The read limit equals the BOM length, so at most three bytes are read before a
			// reset.
			markableStream.mark(UTF8.UTF8BOM.Length);
			
			bool validBOM = true;
			for (int i = 0; i < UTF8.UTF8BOM.Length; ++ i)
			{
				int nextByte = markableStream.read();
				// Casting to sbyte lets the unsigned read value compare against the signed BOM
				// table, since 0xEF read as 239 becomes -17.
				if (nextByte == - 1 || (sbyte) nextByte != UTF8.UTF8BOM[i])
				{
					validBOM = false;
					break;
				}
			}
			
			if (!validBOM)
			{
				// no BOM found (some invalid prefix was there instead): we reset to beginning 
				markableStream.reset();
			}
			
			return markableStream;
		}
	}
}
