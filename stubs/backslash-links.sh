#!/usr/bin/env bash
# Stand-in for Windows' path separator where Mono's MONO_IOMAP does not reach: MetWeather joins its
# data folders with backslashes (StartupPath + "\\data\\US"), and libgdiplus, which saves and opens
# the radar images natively, takes such a path as one file name beside the program's folder.
# For each data folder the program uses, this makes that name a link to the real folder.
#   usage: stubs/backslash-links.sh FOLDER_OF_THE_EXE
set -eu
dir=$(cd "$1" && pwd)
parent=$(dirname "$dir")
name=$(basename "$dir")
for sub in data data/US data/USAux/{USFore,HT,LT,Weather,Wind,PerAmt,Wave,Air,UV}; do
  ln -sfn "$name/$sub" "$parent/$name\\${sub//\//\\}"
done
