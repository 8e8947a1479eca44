#!/usr/bin/env bash
# Starts MetWeather (built by ./test.sh or dotnet build) under Mono; in Xvfb when there is no display.
set -eu
cd "$(dirname "$0")"
bin=001_Temperature/bin/Debug/net48
export MONO_IOMAP=all LANG=en_US.UTF-8
# Mono's CommonApplicationData is /usr/share: the installer put a settings file there.
settings=/usr/share/Jennings/Metar
[ -f "$settings/settings.xml" ] || { mkdir -p "$settings"; cp "$bin/settings.xml" "$settings/"; }
cd "$bin"
if [ -n "${DISPLAY:-}" ]; then
  exec mono MetWeather.exe "$@"
else
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono MetWeather.exe "$@"
fi
