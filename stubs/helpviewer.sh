#!/bin/sh
# Help viewer adapter for MediaDB under Mono. Mono's Help.ShowHelp runs $MONO_HELP_VIEWER with the
# argument "file:MediaDB.chm" as it is; this opens that file in xchm. A name that is not found in
# the current folder is taken from the folder of the program that asked (the .exe that mono runs).
f=${1#file:}
if [ ! -e "$f" ]; then
	exe=$(tr '\0' '\n' < /proc/$PPID/cmdline | grep -m1 '\.exe$')
	f=$(cd "/proc/$PPID/cwd" && cd "$(dirname "$exe")" && pwd)/$f
fi
exec xchm "$f"
