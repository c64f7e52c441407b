#!/usr/bin/env bash
# Builds and starts the player under Mono, taking an optional .hmv path as the file association does.
# It does the installer's part first: the player control's CLSID key in Mono's registry (as root).
# The player's video folder comes from HMV_VIDEO_DIR, when set.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$here/src/VideoPlayer" -nologo -v q
mkdir -p "/etc/mono/registry/ClassesRoot/clsid/{672237eb-2f31-4b24-9a0e-11d18bcc6bc5}/inprocserver32"
exec mono "$here/src/VideoPlayer/bin/Debug/net48/VideoPlayer.exe" "$@"
