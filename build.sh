#!/usr/bin/env bash
# Builds the solution into out/ and the native stand-ins (stubs/native/*.c) into out/lib<Name>.so.
set -e
cd "$(dirname "$0")"
mkdir -p out
for c in stubs/native/*.c; do
  [ -e "$c" ] || continue
  name=$(basename "$c" .c)
  gcc -shared -fPIC -O2 -o "out/lib$name.so" "$c" -lm
done
[ -f stubs/device/ptyshim.c ] && gcc -shared -fPIC -O2 -o out/ptyshim.so stubs/device/ptyshim.c -ldl
dotnet build VSMTool.sln -nologo -v q -clp:ErrorsOnly
