#!/bin/sh
# Stand-in for a removable drive (a USB stick) for the Task List's Travel menu.
# Mono on Linux lists as drives the mounts of /proc/mounts whose source is a device path (one that
# starts with "/"), and takes DriveInfo.DriveType from the file system: ext2/3/4 and the like are
# Fixed, tmpfs is Ram. The travel search (TaskList.SearchRemovableDrives) scans the drives that are
# not Fixed, so a tmpfs mounted under a device-like name stands in for the stick.
# Usage (as root): sh stubs/removable-drive.sh [mount point]   (default /mnt/travel);
# undo with: umount [mount point]
set -e
target="${1:-/mnt/travel}"
mkdir -p "$target"
mount -t tmpfs /dev/travel-stick "$target"
