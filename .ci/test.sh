#!/usr/bin/env bash
# Builds the whole suite and runs its tests under Mono on a virtual display.
# Installs what the machine lacks (Debian: mono-devel, xvfb, xauth, libgdiplus; openbox and xdotool for the window tests).
set -eo pipefail
cd "$(dirname "$0")/.."
need=""
for package in mono-devel xvfb xauth libgdiplus openbox xdotool; do
    dpkg -s "$package" >/dev/null 2>&1 || need="$need $package"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build Dranefen.sln -nologo -v q -clp:ErrorsOnly
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# Tests write only into temporary folders: HOME (and with it the configuration and thumbnail folders) is one.
# No MONO_IOMAP: GDI+ saves the thumbnail cache under its backslash path as it is, so managed file access must too.
export HOME="$(mktemp -d)"
# Message boxes play system sounds: with no sound card Mono's player spins for ever on a thread-pool thread (one per box),
# starving the timers and workers of later tests. ALSA's null device takes the sound.
echo 'pcm.!default { type null }' > "$HOME/.asoundrc"
# A window test that hangs ends the run after 20 minutes (the whole run takes about one).
timeout 1200 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" bin/Dranefen.Tests.dll -noshadow -parallel none -xml "$HOME/results.xml" "$@" || status=$?
python3 - "$HOME/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find("assembly")
    total, failed, skipped = int(a.get("total")), int(a.get("failed")) + int(a.get("errors", 0)), int(a.get("skipped"))
    print(f"{total - failed - skipped} passed, {failed} failed")
except Exception:
    print("0 passed, 1 failed")
PY
exit ${status:-0}
