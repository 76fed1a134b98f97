#!/bin/bash
# Builds the client and the register's web-service stand-in, starts the stand-in beside the program
# (on the address of Client.exe.config) and the program from its own folder; stops the stand-in after.
set -e
cd "$(dirname "$0")"
dotnet build Client.csproj -c Release -nologo -v q
dotnet build stubs/EdrRkService/EdrRkService.csproj -c Release -nologo -v q
export MONO_IOMAP=all
mono stubs/EdrRkService/bin/Release/net48/EdrRkService.exe &
service=$!
trap 'kill $service 2>/dev/null' EXIT
cd bin/Release/net48
mono Client.exe
