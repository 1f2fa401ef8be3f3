#!/usr/bin/env bash
# Starts the program: the services stand-in on 127.0.0.1 (ports 8733 and 8104) and the console device (the phone).
# The stand-in stops when the device quits. Extra arguments go to the device (e.g. --data DIR).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/AndroidHost/AndroidHost.csproj -c Release -v q -nologo >/dev/null
dotnet build stubs/LogistikServer/LogistikServer.csproj -c Release -v q -nologo >/dev/null
dotnet stubs/LogistikServer/bin/Release/net10.0/LogistikServer.dll 8733 8104 > server.log 2>&1 < /dev/null &
server=$!
trap 'kill $server 2>/dev/null' EXIT
dotnet stubs/AndroidHost/bin/Release/net10.0/AndroidHost.dll "$@"
