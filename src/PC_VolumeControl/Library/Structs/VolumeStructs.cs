/*
 * Lays out the ANSI waveform-mixer records that PCWin32's winmm calls read and write, in
 * mmsystem.h field order, so adding, removing or resizing a field shifts every later one. The
 * calls expect each cbStruct to hold its record's marshalled size. LineControls.pamxctrl and
 * MixerDetails.paDetails point to unmanaged buffers of Mixer and UnsignedMixerDetails records that
 * the caller allocates.
 */
using System;
using System.Runtime.InteropServices;

namespace VolumeControl.Library.Structs
{
/// <summary>
/// The waveform mixer structures (ANSI forms) of mmsystem.h.
/// </summary>
public class VolumeStructs
{
/// <summary>
/// MIXERCONTROLA
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct Mixer
{
public int cbStruct;
public int dwControlID;
public int dwControlType;
public int fdwControl;
public int cMultipleItems;
/// <summary>
/// ByValTStr with SizeConst 16 is an inline 16-byte ANSI buffer that includes the terminator, so at
/// most 15 characters come through.
/// </summary>
[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
public string szShortName;
[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
public string szName;
public int lMinimum;
public int lMaximum;
/// <summary>
/// Together with lMinimum and lMaximum, these four ints fill the six-int Bounds union.
/// </summary>
[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
public int[] reserved;
[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
public int[] metrics;
}

/// <summary>
/// MIXERLINECONTROLSA; dwControl is the union of dwControlID and dwControlType.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct LineControls
{
public int cbStruct;
public int dwLineID;
public int dwControl;
public int cControls;
public int cbmxctrl;
public IntPtr pamxctrl;
}

/// <summary>
/// MIXERLINEA
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct MixerLine
{
public int cbStruct;
public int dwDestination;
public int dwSource;
public int dwLineID;
public int fdwLine;
/// <summary>
/// Pointer-sized like DWORD_PTR, which keeps the later fields at the right offsets in a 64-bit
/// process.
/// </summary>
public IntPtr dwUser;
public int dwComponentType;
public int cChannels;
public int cConnections;
public int cControls;
[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
public string szShortName;
[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
public string szName;
public int dwType;
public int dwDeviceID;
public short wMid;
public short wPid;
public int vDriverVersion;
[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
public string szPname;
}

/// <summary>
/// MIXERCONTROLDETAILS; item is the union of hwndOwner and cMultipleItems.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct MixerDetails
{
public int cbStruct;
public int dwControlID;
public int cChannels;
public int item;
public int cbDetails;
public IntPtr paDetails;
}

/// <summary>
/// MIXERCONTROLDETAILS_UNSIGNED
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct UnsignedMixerDetails
{
public int dwValue;
}
}
}
