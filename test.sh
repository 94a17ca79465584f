#!/usr/bin/env bash
# Builds everything and runs all tests under Xvfb. The tests start the stand-ins themselves on
# 127.0.0.1; the station network's host name is pointed at this machine by a hosts entry.
set -euo pipefail
cd "$(dirname "$0")"
grep -q "callenix.stationplayer.example" /etc/hosts || echo "127.0.0.1 callenix.stationplayer.example" >> /etc/hosts
xvfb-run -a dotnet test tests/V_Radio_II.Tests
