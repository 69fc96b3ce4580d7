#!/usr/bin/env bash
# Starts the game-server stand-in and the host together: bash start.sh [port]; then type commands (show, click PATH...).
set -e
cd "$(dirname "$0")"
port=${1:-8001}
dotnet build GameClient.sln -v q -nologo > /dev/null
dotnet run --no-build --project stubs/GameServer -- "$port" > gameserver.log &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
dotnet run --no-build --project example -- "127.0.0.1:$port"
