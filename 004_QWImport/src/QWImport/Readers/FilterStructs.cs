using System;
using System.Runtime.InteropServices;

namespace QWImport.Readers
{
	/// <summary>
	/// Layout mirrors the native structure for marshalling, so field order and types must not
	/// change.
	/// </summary>
	public struct PROPSPEC
	{
		public uint ulKind;
		public uint propid;
		public IntPtr lpwstr;
	}

	public struct FULLPROPSPEC
	{
		public Guid guidPropSet;
		public PROPSPEC psProperty;
	}

	public struct STAT_CHUNK
	{
		public uint idChunk;
		/// <summary>
		/// The enum is marshalled as a 4-byte unsigned value to keep the native field size.
		/// </summary>
		[MarshalAs(UnmanagedType.U4)]
		public CHUNK_BREAKTYPE breakType;
		[MarshalAs(UnmanagedType.U4)]
		public CHUNKSTATE flags;
		public uint locale;
		[MarshalAs(UnmanagedType.Struct)]
		public FULLPROPSPEC attribute;
		public uint idChunkSource;
		public uint cwcStartSource;
		public uint cwcLenSource;
	}

	public struct FILTERREGION
	{
		public uint idChunk;
		public uint cwcStart;
		public uint cwcExtent;
	}
}
