using System.Runtime.InteropServices;

namespace VideoPlayer.HMV
{
	/// <summary>
	/// The .hmv file header as it lies marshalled at offset 0 of the file.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct HmVideoFileHeadStruct
	{
		/// <summary>
		/// ASCII start time in Const.DateTimeFormat, padded with NULs.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public byte[] startTime;

		public RecordType recordType;
	}
}
