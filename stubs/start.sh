#!/usr/bin/env bash
# Starts the stand-in update server and the stand-in receiver on /dev/ttyUSB0, then RemoteControl,
# which reaches the server through http_proxy and opens the pty with stubs/ptyioctl.so preloaded.
# Arguments go to the stand-in receiver, e.g. --radio MICROHARD --format DMM --download-capable.
cd "$(dirname "$0")/.."
python3 stubs/update_server.py --port 8765 --root stubs/updates &
server=$!
socat pty,link=/dev/ttyUSB0,raw,echo=0 EXEC:"python3 stubs/receiver.py${*:+ $*}" &
receiver=$!
trap 'kill $server $receiver 2>/dev/null' EXIT
sleep 1
http_proxy=http://127.0.0.1:8765 LD_PRELOAD="$PWD/stubs/ptyioctl.so" \
	mono src/RemoteControl/bin/Debug/net48/RemoteControl.exe
# The program's own update starts DorviVoUpdater.exe and ends; the updater needs the server until it is done.
while pgrep -f DorviVoUpdater.exe >/dev/null; do
	sleep 1
done
