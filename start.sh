#!/usr/bin/env bash
# Starts MetWeather (built by ./test.sh or dotnet build) under Mono with its stand-ins; in Xvfb,
# with a window manager and a system tray, when there is no display. Run as root (it sets up a printer and certificates).
set -eu
cd "$(dirname "$0")"
bin=Temperature/bin/Debug/net48
export MONO_IOMAP=all LANG=en_US.UTF-8
# Mono's CommonApplicationData is /usr/share: the installer put a settings file there.
settings=/usr/share/Jennings/Metar
[ -f "$settings/settings.xml" ] || { mkdir -p "$settings"; cp "$bin/settings.xml" "$settings/"; }
stubs/setup-hosts.sh
stubs/backslash-links.sh "$bin"
# The weather servers' stand-in, reached through http_proxy; the program's URLs stay as they are.
port=${WEATHER_PORT:-8079}
mono stubs/WeatherServer/bin/Debug/net48/WeatherServer.exe "$port" stubs/WeatherServer/data \
  /var/lib/metweather-stand-in/updates.pfx > /tmp/weather-stand-in.log 2>&1 &
trap 'kill $! 2>/dev/null' EXIT
export http_proxy=http://127.0.0.1:$port
# The browser's stand-in records the links the program opens.
export BROWSER=$PWD/stubs/browser/record-url BROWSER_LOG=/tmp/metweather-browser.log
cd "$bin"
if [ -n "${DISPLAY:-}" ]; then
  mono MetWeather.exe "$@"
else
  xvfb-run -a -s "-screen 0 1024x768x24" bash -c \
    'openbox & trayer --edge top --align right --widthtype pixel --width 80 --height 24 & mono MetWeather.exe "$@"' start "$@"
fi
