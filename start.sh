#!/usr/bin/env bash
# Starts V-Radio with the stand-ins of stubs/: the web stand-in (also the HTTP proxy named by
# http_proxy) and the station network's server stand-in on 127.0.0.1, the hosts entry for the
# network's host name, and a working folder for Stations/, Settings/ and the Facebook stand-in.
set -euo pipefail
repo=$(cd "$(dirname "$0")" && pwd)
work=${1:-$HOME/V-Radio}
dotnet build "$repo/src/V_Radio_II.csproj" -v q -nologo
dotnet build "$repo/stubs/StandIns/StandIns.csproj" -v q -nologo
grep -q "callenix.stationplayer.example" /etc/hosts || echo "127.0.0.1 callenix.stationplayer.example" >> /etc/hosts
mkdir -p "$work"
[ -d "$work/Facebook" ] || cp -r "$repo/stubs/data/facebook" "$work/Facebook"
mono "$repo/stubs/StandIns/bin/Debug/net48/StandIns.exe" "$repo/stubs/data" 8079 35786 &
standins=$!
trap 'kill $standins' EXIT
cd "$work"
export http_proxy=http://127.0.0.1:8079 FACEBOOK_STANDIN_DIR="$work/Facebook"
if [ -n "${DISPLAY:-}" ]; then
    mono "$repo/src/bin/Debug/net48/V_Radio_II.exe"
else
    xvfb-run -a mono "$repo/src/bin/Debug/net48/V_Radio_II.exe"
fi
