#!/bin/sh
# Stand-in for every Windows tool and installer that AppLauncher starts (IfxSpMgt.cpl, the four
# installers, ctlcntr.exe, uiStub.exe, SpySweeperUI.exe, System Mechanic, Diskeeper.msc,
# SITFileShredding.exe). It does none of their work: it records one line with the path it was
# started as, its arguments and its working folder, on standard output or, when VSC_STUB_LOG
# names a file, at the end of that file.
line="started $0 args [$*] in $(pwd -P)"
if [ -n "$VSC_STUB_LOG" ]; then
	echo "$line" >> "$VSC_STUB_LOG"
else
	echo "$line"
fi
