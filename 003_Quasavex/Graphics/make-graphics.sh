#!/bin/bash
# Makes the placeholder graphics that GraphicsCache.LoadFromDisk reads from the program folder's
# Graphics\ and the icons embedded as Graphics.*.ico: blank, transparent images of the names the
# code loads, sized by the number in the name (16x16 otherwise). Needs ImageMagick's convert.
set -e
cd "$(dirname "$0")"
size() { case "$1" in *256*) echo 256;; *64*) echo 64;; *48*) echo 48;; *500*) echo 32;; *) echo 16;; esac; }
grep -o '@"\\Graphics\\[^"]*"' ../src/GraphicsCache.cs | sed 's/^@"\\Graphics\\//; s/"$//' | while read -r name; do
	s=$(size "$name")
	case "$name" in
		*.jpg) convert -size ${s}x${s} xc:white "$name" ;;
		*.png) convert -size ${s}x${s} xc:none "PNG32:$name" ;;
		*) convert -size ${s}x${s} xc:none "$name" ;;
	esac
done
for name in Icon Profile Task TaskForce TellAFriend; do
	convert -size 32x32 xc:none -define icon:auto-resize=32,16 "$name.ico"
done
