#!/bin/bash
# ./run.sh test    builds the program and runs all its tests
# ./run.sh start   builds the program and starts it in its output folder
set -e
cd "$(dirname "$0")"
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

case "$1" in
test)
    dotnet test tests/encoder.Tests
    ;;
start)
    dotnet build src/encoder
    cd src/encoder/bin/Debug/net48
    mono encoder.exe
    ;;
*)
    echo "usage: ./run.sh test | start" >&2
    exit 2
    ;;
esac
