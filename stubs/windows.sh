#!/usr/bin/env bash
# Stand-in for a Windows machine with the security tools installed, as their installers would
# leave it. As root: bash stubs/windows.sh FOLDER, FOLDER being the one the program runs from.
# - Puts stubs/tool.sh at each path that AppLauncher starts, where Mono runs C:\A\B.exe: /A/B.exe.
# - Writes the registry values that PELVOVANStatus and AppLauncher read, upper case as
#   RegistryUtility.Read asks for them, into HKLM of Mono's store ($MONO_REGISTRY_PATH, by
#   default /etc/mono/registry), with C:\ paths that lead to those stand-ins.
# - Makes in FOLDER what Mono does not map: the installer files that PELVOVANStatus checks with
#   File.Exists, named letter for letter, and the link through which LaunchBiometrics' working
#   folder, chdir("C:/Program Files/Protector Suite QL\"), reaches the Protector Suite QL folder.
# It can run again.
set -euo pipefail
folder=${1:?usage: bash stubs/windows.sh FOLDER}
tool=$(dirname "$0")/tool.sh
installers=(
	'C:\Infineon\setup.exe'
	'C:\Program Files\Sony\IOLO System Mechanic\SystemMechanic6.exe'
	'C:\Program Files\Sony\Diskeeper\FullEnglishDiskeeperHomeEdition9.0.545-OEM-Sony.exe'
	'C:\Program Files\Sony\Digital Document Shredder\SafeITDocumentShredder.exe'
)
for win in "${installers[@]}" \
	'C:\Windows\system32\IfxSpMgt.cpl' \
	'C:\Program Files\Protector Suite QL\ctlcntr.exe' \
	'C:\Program Files\Common Files\Symantec Shared\NPC\uiStub.exe' \
	'C:\Program Files\Webroot\Spy Sweeper\SpySweeperUI.exe' \
	'C:\Program Files\iolo\System Mechanic 6\SystemMechanic.exe' \
	'C:\Program Files\Diskeeper Corporation\Diskeeper\Diskeeper.msc' \
	'C:\Program Files\SafeIT Security\SITFileShredding.exe'
do
	unix=${win#C:}
	unix=${unix//\\//}
	mkdir -p "$(dirname "$unix")"
	install -m 755 "$tool" "$unix"
done
for win in "${installers[@]}"; do
	touch "$folder/$win"
done
mkdir -p "$folder/C:/Program Files"
ln -sfn '/Program Files/Protector Suite QL' "$folder/C:/Program Files/Protector Suite QL\\"
csharp -e '
Microsoft.Win32.RegistryKey m = Microsoft.Win32.Registry.LocalMachine;
m.CreateSubKey("SOFTWARE\\Protector Suite QL\\1.0").SetValue("PRODUCTTYPE", "1");
m.CreateSubKey("SOFTWARE\\Infineon\\TPM Software").SetValue("INSTALL", "success");
m.CreateSubKey("SOFTWARE\\Symantec\\Norton AntiVirus").SetValue("INSTALL", "1");
m.CreateSubKey("SOFTWARE\\iolo\\System Mechanic 6").SetValue("APPPATH", "C:\\Program Files\\iolo\\System Mechanic 6\\SystemMechanic.exe");
m.CreateSubKey("SOFTWARE\\SafeIT Security\\Paths\\App Paths").SetValue("DIGITAL DOCUMENT SHREDDER", "C:\\Program Files\\SafeIT Security");
m.CreateSubKey("SOFTWARE\\Diskeeper Corporation\\Diskeeper\\Registration").SetValue("PATHNAME", "C:\\Program Files\\Diskeeper Corporation\\Diskeeper");
m.CreateSubKey("SOFTWARE\\Webroot\\SpySweeper").SetValue("INSTALLDATE", "2007-01-01");
'
