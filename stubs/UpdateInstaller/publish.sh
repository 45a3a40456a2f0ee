#!/bin/bash
# Publishes an update on the service stand-in (stubs/ServiceStub): writes DATAFOLDER/Update/
# Grindstone2.xml with the components of UpdateManifest.FromThisInstance, Core at the revision
# given (320 and up is newer than this build), and copies the installer stand-in (this folder's
# UpdateInstaller.exe) there under each component's update name.
#   bash stubs/UpdateInstaller/publish.sh DATAFOLDER CORE_REVISION path/to/UpdateInstaller.exe
set -e
mkdir -p "$1/Update"
{
	echo '<?xml version="1.0" encoding="utf-8"?>'
	echo '<u>'
	for c in Core:$2 Charting:2 Fonts:1 Graphics:22 Help:3 IPC:3 OpenAuth:1 Printing:1 Scaffold:16 Update:17 WindowsAPI:4 XML:12; do
		echo "  <c n=\"${c%%:*}\" r=\"${c##*:}\" />"
		cp "$3" "$1/Update/Grindstone2Update-${c%%:*}.exe"
	done
	echo '</u>'
} > "$1/Update/Grindstone2.xml"
