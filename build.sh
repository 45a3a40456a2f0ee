#!/bin/bash
# One entry point for the whole project.
#   bash build.sh test    installs what is missing, builds all projects and runs all tests
#   bash build.sh start   builds and starts the program (and the stand-in services from stubs/)
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
OUT=$ROOT/003_Quasavex/bin/Debug/net48
TESTOUT=$ROOT/tests/Quasavex.Tests/bin/Debug/net48
RUNNER=$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
export MONO_IOMAP=all
# Mono's X input method handling can crash on some key presses; the program needs no input method.
export MONO_WINFORMS_XIM_STYLE=disabled
# The forms' Tahoma comes out as Nimbus Sans; dates and currencies as the program's own locale.
export FONTCONFIG_FILE=$ROOT/003_Quasavex/fonts.conf
export LANG=${LANG:-en_US.UTF-8}
[ "$LANG" = C.UTF-8 ] && export LANG=en_US.UTF-8
# Mono's Help.ShowHelp opens the .chm help file with this viewer (its default, chmsee, is not in Debian).
export MONO_HELP_VIEWER=xchm
# Without a sound card, Mono plays the dialogs' system sounds in an endless loop: a null one (stubs/asound.conf).
[ -e /dev/snd ] || export ALSA_CONFIG_PATH=/usr/share/alsa/alsa.conf:$ROOT/stubs/asound.conf

deps() {
	local missing=""
	for pkg in mono-devel xvfb xauth xdotool imagemagick gcc libx11-dev libxss-dev libxres-dev fonts-urw-base35 xchm xdg-utils; do
		dpkg -s "$pkg" >/dev/null 2>&1 || missing="$missing $pkg"
	done
	if [ -n "$missing" ]; then
		apt-get update -qq
		DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
	fi
	command -v dotnet >/dev/null || { echo "the .NET SDK (dotnet) is needed" >&2; exit 1; }
}

build() {
	dotnet build "$ROOT/tests/Quasavex.Tests/Quasavex.Tests.csproj" -nologo -v q -clp:ErrorsOnly
	dotnet build "$ROOT/003_Quasavex/Quasavex.csproj" -nologo -v q -clp:ErrorsOnly
}

run_tests() {
	local xml=/tmp/quasavex-tests.$$.xml status=0
	# The tests get a home and temp folder of their own, so the data folder and the
	# single-instance port of a running program are not touched; they share static state
	# (Core), so they run one at a time.
	local home; home=$(mktemp -d)
	(cd "$TESTOUT" && HOME=$home TMPDIR=$home xvfb-run -a -s "-screen 0 1280x1024x24" mono "$RUNNER" Quasavex.Tests.dll -noshadow -parallel none -xml "$xml") || status=$?
	python3 - "$xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {int(a.get('skipped'))} skipped")
PY
	rm -rf "$xml" "$home"
	return $status
}

case "${1:-}" in
	test) deps; build; run_tests ;;
	start)
		deps; build
		if [ -z "${DISPLAY:-}" ]; then
			Xvfb :40 -screen 0 1280x1024x24 >/dev/null 2>&1 &
			export DISPLAY=:40
			sleep 1
		fi
		if [ -f "$ROOT/stubs/start-services.sh" ]; then
			bash "$ROOT/stubs/start-services.sh"
		fi
		cd "$OUT" && exec mono Quasavex.exe "${@:2}" ;;
	*) echo "usage: bash build.sh test|start [program arguments]" >&2; exit 2 ;;
esac
