/*
 * Stand-in for the waveform mixer functions of Windows' winmm.dll, which this machine lacks.
 * Mono loads it for "winmm.dll" (as libwinmm.so). It is no sound device: one mixer with one
 * speaker line (component type 4) holding one volume control, bounds 0..65535. The level that
 * mixerSetControlDetails stores is kept in a small file (WINMM_LEVEL_FILE, else
 * $TMPDIR/winmm-level or /tmp/winmm-level) so that it outlives the process as a system
 * mixer's level does. The structs are laid out as the C# declarations of PC_VolumeControl.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_INVALFLAG 10
#define MIXERR_INVALLINE 1024
#define MIXERR_INVALCONTROL 1025
#define MIXER_GETLINEINFOF_COMPONENTTYPE 3
#define MIXER_GETLINECONTROLSF_ONEBYTYPE 2
#define COMPONENTTYPE_DST_SPEAKERS 4
#define CONTROLTYPE_VOLUME 0x50030001u
#define SPEAKER_LINE_ID 0xFFFF0000u
#define VOLUME_CONTROL_ID 1
#define DEFAULT_LEVEL 32768u

typedef struct {
    uint32_t cbStruct, dwControlID, dwControlType, fdwControl, cMultipleItems;
    char szShortName[16], szName[64];
    int32_t lMinimum, lMaximum;
    uint32_t reserved[4], metrics[6];
} MIXERCONTROLA;

typedef struct {
    uint32_t cbStruct, dwLineID, dwControl, cControls, cbmxctrl;
    MIXERCONTROLA *pamxctrl;
} MIXERLINECONTROLSA;

typedef struct {
    uint32_t cbStruct, dwDestination, dwSource, dwLineID, fdwLine;
    uintptr_t dwUser;
    uint32_t dwComponentType, cChannels, cConnections, cControls;
    char szShortName[16], szName[64];
    uint32_t dwType, dwDeviceID;
    uint16_t wMid, wPid;
    uint32_t vDriverVersion;
    char szPname[32];
} MIXERLINEA;

typedef struct {
    uint32_t cbStruct, dwControlID, cChannels, item, cbDetails;
    uint32_t *paDetails;
} MIXERCONTROLDETAILS;

static const char *level_file(char *buf, size_t size)
{
    const char *path = getenv("WINMM_LEVEL_FILE");
    const char *tmp = getenv("TMPDIR");
    if (path && *path)
        return path;
    snprintf(buf, size, "%s/winmm-level", tmp && *tmp ? tmp : "/tmp");
    return buf;
}

static uint32_t read_level(void)
{
    char buf[4096];
    unsigned int level = DEFAULT_LEVEL;
    FILE *f = fopen(level_file(buf, sizeof buf), "r");
    if (f) {
        if (fscanf(f, "%u", &level) != 1)
            level = DEFAULT_LEVEL;
        fclose(f);
    }
    return level;
}

static void write_level(uint32_t level)
{
    char buf[4096];
    FILE *f = fopen(level_file(buf, sizeof buf), "w");
    if (f) {
        fprintf(f, "%u\n", level);
        fclose(f);
    }
}

uint32_t mixerOpen(uint32_t *phmx, uint32_t uMxId, uint32_t dwCallback, uint32_t dwInstance, uint32_t fdwOpen)
{
    *phmx = uMxId;
    return MMSYSERR_NOERROR;
}

uint32_t mixerClose(uint32_t hmx)
{
    return MMSYSERR_NOERROR;
}

uint32_t mixerGetLineInfoA(uint32_t hmxobj, MIXERLINEA *pmxl, uint32_t fdwInfo)
{
    if ((fdwInfo & 0xF) != MIXER_GETLINEINFOF_COMPONENTTYPE)
        return MMSYSERR_INVALFLAG;
    if (pmxl->dwComponentType != COMPONENTTYPE_DST_SPEAKERS)
        return MIXERR_INVALLINE;
    pmxl->dwLineID = SPEAKER_LINE_ID;
    pmxl->cChannels = 1;
    pmxl->cControls = 1;
    strcpy(pmxl->szShortName, "Speakers");
    strcpy(pmxl->szName, "Speakers");
    return MMSYSERR_NOERROR;
}

uint32_t mixerGetLineControlsA(uint32_t hmxobj, MIXERLINECONTROLSA *pmxlc, uint32_t fdwControls)
{
    MIXERCONTROLA *c = pmxlc->pamxctrl;
    if ((fdwControls & 0xF) != MIXER_GETLINECONTROLSF_ONEBYTYPE)
        return MMSYSERR_INVALFLAG;
    if (pmxlc->dwLineID != SPEAKER_LINE_ID)
        return MIXERR_INVALLINE;
    if (pmxlc->dwControl != CONTROLTYPE_VOLUME || pmxlc->cbmxctrl < sizeof *c)
        return MIXERR_INVALCONTROL;
    memset(c, 0, sizeof *c);
    c->cbStruct = sizeof *c;
    c->dwControlID = VOLUME_CONTROL_ID;
    c->dwControlType = CONTROLTYPE_VOLUME;
    strcpy(c->szShortName, "Volume");
    strcpy(c->szName, "Master Volume");
    c->lMinimum = 0;
    c->lMaximum = 65535;
    c->metrics[0] = 65536;
    return MMSYSERR_NOERROR;
}

uint32_t mixerGetControlDetailsA(uint32_t hmxobj, MIXERCONTROLDETAILS *pmxcd, uint32_t fdwDetails)
{
    if (pmxcd->dwControlID != VOLUME_CONTROL_ID)
        return MIXERR_INVALCONTROL;
    pmxcd->paDetails[0] = read_level();
    return MMSYSERR_NOERROR;
}

uint32_t mixerSetControlDetails(uint32_t hmxobj, MIXERCONTROLDETAILS *pmxcd, uint32_t fdwDetails)
{
    if (pmxcd->dwControlID != VOLUME_CONTROL_ID)
        return MIXERR_INVALCONTROL;
    write_level(pmxcd->paDetails[0]);
    return MMSYSERR_NOERROR;
}
