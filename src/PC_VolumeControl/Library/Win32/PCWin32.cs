/*
 * Binds the winmm.dll mixer functions, which take the VolumeStructs records by ref. A handle from
 * mixerOpen is what the other calls take until mixerClose releases it. Each call returns
 * MMSYSERR_NOERROR, which is 0, on success and an error code otherwise.
 */
using System.Runtime.InteropServices;
using VolumeControl.Library.Structs;

namespace VolumeControl.Library.Win32
{
/// <summary>
/// The waveform mixer functions of winmm.dll.
/// </summary>
public class PCWin32
{
[DllImport("winmm.dll", CharSet = CharSet.Ansi)]
public static extern int mixerOpen(out int phmx, int uMxId, int dwCallback, int dwInstance, int fdwOpen);

[DllImport("winmm.dll", CharSet = CharSet.Ansi)]
public static extern int mixerClose(int hmx);

[DllImport("winmm.dll", CharSet = CharSet.Ansi)]
public static extern int mixerGetLineInfoA(int hmxobj, ref VolumeStructs.MixerLine pmxl, int fdwInfo);

[DllImport("winmm.dll", CharSet = CharSet.Ansi)]
public static extern int mixerGetLineControlsA(int hmxobj, ref VolumeStructs.LineControls pmxlc, int fdwControls);

[DllImport("winmm.dll", CharSet = CharSet.Ansi)]
public static extern int mixerGetControlDetailsA(int hmxobj, ref VolumeStructs.MixerDetails pmxcd, int fdwDetails);

/// <summary>
/// winmm exports this function without an A or W form, so the plain name is bound.
/// </summary>
[DllImport("winmm.dll", CharSet = CharSet.Ansi)]
public static extern int mixerSetControlDetails(int hmxobj, ref VolumeStructs.MixerDetails pmxcd, int fdwDetails);
}
}
