#!/bin/sh
# Builds the MosesReader stand-in (MosesReader.c) into <output folder>/libMosesReader.so, the
# library Mono loads for [DllImport("MosesReader.dll")] when it sits beside the assemblies
# (Mono 6.8 strips ".dll" and probes lib<name>.so in the assembly's folder; no dllmap needed).
# Usage: stubs/MosesReader/build.sh <output folder>
set -e
if [ $# -ne 1 ]; then
    echo "usage: $0 <output folder>" >&2
    exit 2
fi
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$1"
${CC:-gcc} -shared -fPIC -O2 -Wall -o "$1/libMosesReader.so" "$here/MosesReader.c" -lm
