/*
 * Reads and sets a mixer volume control through the Windows waveform mixer API. GetVolume and
 * SetVolume each open mixer device 0 and pass the handle to GetMixer. GetMixer finds the line of
 * component type 4 and that line's control of the requested type, then reads the control's current
 * value; the handle is closed when done. SetVolume uses the control description that GetMixer
 * returns to clamp the new level, then passes it to SetMixer, which writes one value. Each helper
 * allocates its own unmanaged buffers and frees them before it returns.
 */
using System.Runtime.InteropServices;
using VolumeControl.Library.Win32;
using VolumeControl.Library.Structs;
using _VolumeStructs = VolumeControl.Library.Structs.VolumeStructs;
namespace PC_VolumeControl
{
public class VolumeControl
{
/// <summary>
/// 获取主音量控制器
/// </summary>
private static bool GetMixer(int i,int type,int ctrlType, out _VolumeStructs.Mixer mixerControl, out int currVolume)
{
// Starts at -1 so that any failed step leaves the caller a volume of -1.
currVolume = -1;
int hr;
bool rc;
_VolumeStructs.LineControls mxlc = new _VolumeStructs.LineControls();
_VolumeStructs.MixerLine mxl = new _VolumeStructs.MixerLine();
_VolumeStructs.MixerDetails mxd = new _VolumeStructs.MixerDetails();
_VolumeStructs.UnsignedMixerDetails un = new _VolumeStructs.UnsignedMixerDetails();
mixerControl = new _VolumeStructs.Mixer();

// cbStruct must hold the struct's size before the call, as the mixer API requires.
mxl.cbStruct = Marshal.SizeOf(mxl);
mxl.dwComponentType = type;//类型

////获取MixerLine
hr = global::VolumeControl.Library.Win32.PCWin32.mixerGetLineInfoA(i, ref mxl,
global::VolumeControl.Library.Win32.MSMixer.MIXER_GETLINEINFOF_COMPONENTTYPE);
// If the line is not found, everything below is skipped and the method returns false, with
// mixerControl left at its default.
if (hr == global::VolumeControl.Library.Win32.MSMixer.MMSYSERR_NOERROR)
{
// One control is requested, written into an unmanaged buffer of sSize bytes; cbmxctrl and
// mixerControl.cbStruct both carry that size.
int sSize = 152;
mxlc.pamxctrl = Marshal.AllocCoTaskMem(sSize);
mxlc.cbStruct = Marshal.SizeOf(mxlc);
mxlc.dwLineID = mxl.dwLineID;
mxlc.dwControl = ctrlType;
mxlc.cControls = 1;
mxlc.cbmxctrl = sSize;

mixerControl.cbStruct = sSize;
////获取Mixer
hr = global::VolumeControl.Library.Win32.PCWin32.mixerGetLineControlsA(i, ref mxlc,
global::VolumeControl.Library.Win32.MSMixer.MIXER_GETLINECONTROLSF_ONEBYTYPE);
if (hr == global::VolumeControl.Library.Win32.MSMixer.MMSYSERR_NOERROR)
{
rc = true;
// The control is copied out before the buffer is freed, which gives the caller lMinimum, lMaximum
// and dwControlID.
mixerControl = (global::VolumeControl.Library.Structs.VolumeStructs.Mixer)Marshal.PtrToStructure(
mxlc.pamxctrl, typeof(global::VolumeControl.Library.Structs.VolumeStructs.Mixer));
}
else
{
rc = false;
}
// Freed on both paths, whether or not the control was found.
Marshal.FreeCoTaskMem(mxlc.pamxctrl);

// The details request reads one channel and one item into a buffer sized for a single unsigned
// value.
int detSize = Marshal.SizeOf(typeof(global::VolumeControl.Library.Structs.VolumeStructs.MixerDetails));
int unSize = Marshal.SizeOf(typeof(global::VolumeControl.Library.Structs.VolumeStructs.UnsignedMixerDetails));

mxd.cbStruct = detSize;
mxd.dwControlID = mixerControl.dwControlID;
mxd.paDetails = Marshal.AllocCoTaskMem(unSize);
mxd.cChannels = 1;
mxd.item = 0;
mxd.cbDetails = unSize;

//获取音量
hr = global::VolumeControl.Library.Win32.PCWin32.mixerGetControlDetailsA(i, ref mxd,
global::VolumeControl.Library.Win32.MSMixer.MIXER_GETCONTROLDETAILSF_VALUE);

// The value is read only from the control that was found, once the mixer has filled it in;
// otherwise currVolume stays -1.
if (rc && hr == global::VolumeControl.Library.Win32.MSMixer.MMSYSERR_NOERROR)
{
un = (_VolumeStructs.UnsignedMixerDetails)Marshal.PtrToStructure(mxd.paDetails,
typeof(_VolumeStructs.UnsignedMixerDetails));
currVolume = un.dwValue;
}
Marshal.FreeCoTaskMem(mxd.paDetails);
// rc reflects only whether the control was found; a failed value read still returns true, with
// currVolume at -1.
return rc;
}
rc = false;
return rc;
}

/// <summary>
/// 设置音量
/// </summary>
private static bool SetMixer(int i, _VolumeStructs.Mixer mixerControl, int volumeLevel)
{
bool rc;
int hr;
_VolumeStructs.MixerDetails mxd = new _VolumeStructs.MixerDetails();
_VolumeStructs.UnsignedMixerDetails un = new _VolumeStructs.UnsignedMixerDetails();
mxd.item = 0;
mxd.dwControlID = mixerControl.dwControlID;
mxd.cbStruct = Marshal.SizeOf(mxd);
mxd.cbDetails = Marshal.SizeOf(un);
mxd.cChannels = 1;
// The level is marshalled into unmanaged memory because the mixer reads the value through
// paDetails.
un.dwValue = volumeLevel;
mxd.paDetails = Marshal.AllocCoTaskMem(
Marshal.SizeOf(typeof(_VolumeStructs.UnsignedMixerDetails)));
Marshal.StructureToPtr(un, mxd.paDetails, false);

hr = global::VolumeControl.Library.Win32.PCWin32.mixerSetControlDetails(i, ref mxd,
global::VolumeControl.Library.Win32.MSMixer.MIXER_SETCONTROLDETAILSF_VALUE);
// The buffer is freed right after the call and before hr is checked, so it is released whether or
// not the write succeeded.
Marshal.FreeCoTaskMem(mxd.paDetails);
if (hr == global::VolumeControl.Library.Win32.MSMixer.MMSYSERR_NOERROR)
rc = true;
else
rc = false;
return rc;
}
/// <summary>
/// 调取音量总开关(getMainVolume)
/// </summary>
/// <returns>-1：调取失败，≥0：当前音量，[.LineMixer].MainVolume</returns>
public static int GetVolume()
{
int currVol, mixer;
global::VolumeControl.Library.Structs.VolumeStructs.Mixer mixerControl =
new global::VolumeControl.Library.Structs.VolumeStructs.Mixer();

//打开Mixer函数，如果存在多个声卡，mixer取到0以外的另一个值
global::VolumeControl.Library.Win32.PCWin32.mixerOpen(out mixer, 0, 0, 0, 0);

//主音量控制标识
int MIXERCONTROL_CONTROLTYPE_VOLUME =
global::VolumeControl.Library.Win32.MSMixer.MIXERCONTROL_CONTROLTYPE_VOLUME | global::VolumeControl.Library.Win32.MSMixer.MIXERCONTROL_CT_CLASS_FADER;

// The bool result is not needed here; currVol already holds -1 or the value that was read.
GetMixer(mixer, 4,
MIXERCONTROL_CONTROLTYPE_VOLUME, out mixerControl, out currVol);
global::VolumeControl.Library.Win32.PCWin32.mixerClose(mixer);

// -1 means the volume control could not be read; otherwise this is the raw control value.
return currVol;
}

/// <summary>
/// 设置音量总开关(setMainVolume)
/// </summary>
/// <param name="volumeLevel">音量（0~65535）</param>
public static void SetVolume(int volumeLevel)
{
int currVol, mixer;
global::VolumeControl.Library.Structs.VolumeStructs.Mixer mixerControl =
new global::VolumeControl.Library.Structs.VolumeStructs.Mixer();

//打开Mixer函数，如果存在多个声卡，mixer取到0以外的另一个值
global::VolumeControl.Library.Win32.PCWin32.mixerOpen(out mixer, 0, 0, 0, 0);

//主音量控制标识
int MIXERCONTROL_CONTROLTYPE_VOLUME =
global::VolumeControl.Library.Win32.MSMixer.MIXERCONTROL_CONTROLTYPE_VOLUME | global::VolumeControl.Library.Win32.MSMixer.MIXERCONTROL_CT_CLASS_FADER;

// Nothing is set when the volume control is not found.
if (GetMixer(mixer, 4,
MIXERCONTROL_CONTROLTYPE_VOLUME, out mixerControl, out currVol))
{
// Clamps to the control's own range: if the control reports 0 to 65535, then 70000 becomes 65535
// and -5 becomes 0.
if (volumeLevel > mixerControl.lMaximum)
volumeLevel = mixerControl.lMaximum;
else if (volumeLevel < mixerControl.lMinimum)
volumeLevel = mixerControl.lMinimum;

SetMixer(mixer, mixerControl, volumeLevel);
}

GetMixer(mixer, 4,
MIXERCONTROL_CONTROLTYPE_VOLUME, out mixerControl, out currVol);
global::VolumeControl.Library.Win32.PCWin32.mixerClose(mixer);
}
}
}
