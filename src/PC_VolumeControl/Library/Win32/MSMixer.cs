namespace VolumeControl.Library.Win32
{
/// <summary>
/// Constants of the waveform mixer API (mmsystem.h).
/// </summary>
public class MSMixer
{
public const int MMSYSERR_NOERROR = 0;
public const int MIXER_GETLINEINFOF_COMPONENTTYPE = 0x00000003;
public const int MIXER_GETLINECONTROLSF_ONEBYTYPE = 0x00000002;
public const int MIXER_GETCONTROLDETAILSF_VALUE = 0x00000000;
public const int MIXER_SETCONTROLDETAILSF_VALUE = 0x00000000;
public const int MIXERCONTROL_CT_CLASS_FADER = 0x50000000;
// MIXERCONTROL_CT_CLASS_FADER | MIXERCONTROL_CT_UNITS_UNSIGNED, plus one.
public const int MIXERCONTROL_CONTROLTYPE_VOLUME = 0x50030001;
}
}
