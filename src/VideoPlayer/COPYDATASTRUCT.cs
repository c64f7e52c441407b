using System;
using System.Runtime.InteropServices;

namespace VideoPlayer
{
	/// <summary>
	/// Win32 COPYDATASTRUCT, carried by WM_COPYDATA.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct COPYDATASTRUCT
	{
		public IntPtr dwData;
		public int Length;
		public IntPtr lpData;
	}
}
