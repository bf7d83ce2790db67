#!/bin/bash
# Stands in for installing and opening the Trigger app (004_TriggerDroid) on a device that reaches
# the Trigger web API: builds and starts stubs/TriggerServer on a loopback port, then runs the app
# in stubs/AndroidHost with TRIGGER_ENDPOINT_URL pointing at that server. The server stops when
# the host quits. Usage: stubs/run-trigger.sh [port] (5080 by default).
set -e
cd "$(dirname "$0")/.."
port="${1:-5080}"
url="http://127.0.0.1:$port"

dotnet build stubs/TriggerServer/TriggerServer.csproj -nologo -v q -clp:NoSummary >&2
dotnet build 004_TriggerDroid/TriggerDroid.csproj -nologo -v q -clp:NoSummary >&2
dotnet build stubs/AndroidHost/AndroidHost.csproj -nologo -v q -clp:NoSummary >&2

dotnet run --no-build --project stubs/TriggerServer -- --urls "$url" >&2 &
server=$!
trap 'kill "$server" 2>/dev/null' EXIT

# The host starts the app only once the server answers on its port.
for _ in $(seq 1 300); do
    if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
        break
    fi
    kill -0 "$server" 2>/dev/null || { echo "the server did not start" >&2; exit 1; }
    sleep 0.1
done

TRIGGER_ENDPOINT_URL="$url" dotnet run --no-build --project stubs/AndroidHost -- 004_TriggerDroid
