#!/usr/bin/env bash
# Starts LiAr under Mono from this folder (the program's output folder). The first time, the sample
# model is put into the models folder the program reads (Program.ModelsPath).
set -eu
cd "$(dirname "$0")"
models="${XDG_DATA_HOME:-$HOME/.local/share}/NORLEFEN/NORLEFEN Line Array Management/Models"
mkdir -p "$models"
cp -n Models/*.mdl "$models"/
# libptyioctl.so lets Mono's SerialPort open the speakers' stand-in (a pseudo-terminal).
export LD_PRELOAD="$PWD/libptyioctl.so" MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled
exec mono LiAr.exe "$@"
