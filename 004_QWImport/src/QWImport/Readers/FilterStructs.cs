using System;
using System.Runtime.InteropServices;

namespace QWImport.Readers
{
	/// <summary>
	/// Layout mirrors the native structure for marshalling, so field order and types must not
	/// change. In the native union propid and lpwstr share one pointer-sized slot, so propid is
	/// read from lpwstr.
	/// </summary>
	public struct PROPSPEC
	{
		public uint ulKind;
		public uint propid { get { return (uint)lpwstr.ToInt64(); } }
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

	public enum CHUNK_BREAKTYPE
	{
		CHUNK_NO_BREAK = 0,
		CHUNK_EOW = 1,
		CHUNK_EOS = 2,
		CHUNK_EOP = 3,
		CHUNK_EOC = 4
	}

	[Flags]
	public enum CHUNKSTATE
	{
		CHUNK_TEXT = 0x1,
		CHUNK_VALUE = 0x2,
		CHUNK_FILTER_OWNED_VALUE = 0x4
	}
}
