#!/usr/bin/env bash
# Builds the native stand-ins: the pty shim of the radar stand-in and the FTDI D2XX stand-in.
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -o radar/libptyline.so radar/ptyline.c -ldl
gcc -shared -fPIC -o ftd2xx/libftd2xx.so ftd2xx/ftd2xx.c
