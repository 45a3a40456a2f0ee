#!/bin/bash
# Starts the stand-in services of stubs/ for the README's start command: ServiceStub (Task Force,
# the maker's web service with its update folder, Twitter) on 127.0.0.1:8123, the address that
# Quasavex.exe.config's VendorServiceUrl names, unless it is already listening there.
# Its data (synchronization.xml, the recorded usage, support, tell-a-friend and twitter texts,
# Update/) lives in $QUASAVEX_STUB_DATA (default ~/.local/share/quasavex-stubs). The Task Force
# accounts are given as account:user:password in $QUASAVEX_STUB_USERS (default team:me:secret).
set -e
cd "$(dirname "$0")/.."
DATA=${QUASAVEX_STUB_DATA:-$HOME/.local/share/quasavex-stubs}
PORT=8123
if (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then
	echo "127.0.0.1:$PORT is already in use (its stand-in may keep its data elsewhere than $DATA)"
	exit 0
fi
dotnet build stubs/ServiceStub/ServiceStub.csproj -nologo -v q -clp:ErrorsOnly
mkdir -p "$DATA"
nohup mono stubs/ServiceStub/bin/Debug/net48/ServiceStub.exe $PORT "$DATA" ${QUASAVEX_STUB_USERS:-team:me:secret} >"$DATA/service.log" 2>&1 &
for i in $(seq 50); do
	(exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break
	sleep 0.2
done
echo "stand-in services on http://127.0.0.1:$PORT/ (data in $DATA)"
