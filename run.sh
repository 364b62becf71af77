#!/bin/bash
# ./run.sh test           builds the program and runs all its tests
# ./run.sh start VIDEOS   builds the program and starts it in its output folder, against the
#                         stand-in video host serving the .mp4 files of the folder VIDEOS
set -e
cd "$(dirname "$0")"
case "$1" in
test) videos= ;;
start) [ -d "$2" ] && videos=$(realpath "$2") || { echo "usage: ./run.sh start VIDEOS" >&2; exit 2; } ;;
*) echo "usage: ./run.sh test | start VIDEOS" >&2; exit 2 ;;
esac
work=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null || true; rm -rf "$work"' EXIT

# Form1 and the encodes start ffmpeg_dradavex.exe: Debian's ffmpeg under that name.
mkdir -p "$work/bin"
ln -s "$(command -v ffmpeg)" "$work/bin/ffmpeg_dradavex.exe"
export PATH="$work/bin:$PATH"

# A display for the forms: Xvfb on a free number when none is set.
if [ -z "$DISPLAY" ]; then
    n=90
    while [ -e /tmp/.X11-unix/X$n ] || [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
    Xvfb :$n -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
    for _ in $(seq 50); do [ -e /tmp/.X11-unix/X$n ] && break; sleep 0.1; done
    export DISPLAY=:$n
fi

# The stand-in video host (and proxy) on a free port, its CA trusted by Mono for this run only.
export VIDEOHOST_VIDEOS=${videos:-$work/videos} VIDEOHOST_STATE=$work/state XDG_CONFIG_HOME=$work/config
mkdir -p "$VIDEOHOST_VIDEOS" "$VIDEOHOST_STATE" "$XDG_CONFIG_HOME"
export VIDEOHOST_PORT=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 stubs/videohost.py "$VIDEOHOST_PORT" "$VIDEOHOST_VIDEOS" "$VIDEOHOST_STATE" &
for _ in $(seq 100); do (echo > /dev/tcp/127.0.0.1/$VIDEOHOST_PORT) 2>/dev/null && break; sleep 0.1; done
cert-sync --user "$VIDEOHOST_STATE/ca.crt" >/dev/null

if [ "$1" = test ]; then
    dotnet test tests/encoder.Tests
else
    dotnet build src/encoder
    cd src/encoder/bin/Debug/net48
    echo "127.0.0.1:$VIDEOHOST_PORT:user:password" > proxy.txt
    echo "video host log: $VIDEOHOST_STATE/requests.log"
    mono encoder.exe
fi
