/*
 * Detects which optional components are present on the machine and counts how many tray icons will
 * be shown. The constructor starts numIcons at 4 and then runs every detection method once; each
 * sets its public flag and adds one to numIcons when its component is found. Most checks read
 * HKEY_LOCAL_MACHINE through RegistryUtility, and one looks for a running process instead. Four
 * checks fall back to a fixed file path, the same path AppLauncher's matching Install method
 * starts, and record in a separate _installed flag whether the registry confirmed the install or
 * only the file was found.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace VSC
{
	public class PELVOVANStatus
	{

		/// <summary>
		/// Constructor
		/// </summary>
		public PELVOVANStatus()
		{
			// This is the base count before any detection; with all eight components found the
			// total is 4 + 8 = 12.
			numIcons = 4;

			// Detection methods add to numIcons rather than set it, so calling any of them again
			// later counts that component a second time.
			locateRecoverOn();

			biometricsOn();
			encryptionOn();
			virusFireOn();
			systemMechanicOn();
			SafeITOn();
			DiskeeperOn();
			SpySweeperOn();
		}

		/// <summary>
		/// This will return True if Protector Suite QL is installed.
		/// </summary>
		/// <returns></returns>
		public bool biometricsOn()
		{						
			RegistryUtility RU = new RegistryUtility("SOFTWARE\\Protector Suite QL\\1.0\\", false);
			RU.BaseRegistryKey = Registry.LocalMachine;
			// Read uppercases the value name, which still matches because registry value names are
			// case-insensitive. A missing key and a missing value both give null.
			if(RU.Read("ProductType") != null)
			{
				m_biometricsOn = true;
				this.numIcons ++;
			}
			else
				m_biometricsOn = false;
		   
			return m_biometricsOn;
		}

		public bool locateRecoverOn()
		{
			// GetProcessesByName takes the name without the .exe extension. The component counts
			// as present only while at least one such process is running.
			Process[] p = Process.GetProcessesByName("rpcnet");
			if(p.Length > 0)
			{
				m_locateRecoverOn = true;
				numIcons ++;
			}
			else
				m_locateRecoverOn = false;
			
			return m_locateRecoverOn;
		}

		public bool encryptionOn()
		{
			RegistryUtility RU = new RegistryUtility("SOFTWARE\\Infineon\\TPM Software\\", false);
			RU.BaseRegistryKey = Registry.LocalMachine;

			string filePath =  "C:\\Infineon\\setup.exe";

			try
			{
				// There are three outcomes. The value equal to "success" sets both flags; the file
				// alone sets only m_encryptionOn; neither clears both. numIcons grows only in the
				// first two.
				if(RU.Read("install") == "success")
				{
					m_TPM_installed = true;
					m_encryptionOn = true;
					numIcons++;
				}
		   
				else if(System.IO.File.Exists(filePath))
				{
					m_TPM_installed = false;
					m_encryptionOn = true;
					numIcons++;
				}
				else
				{
					m_encryptionOn = false;
					m_TPM_installed = false;
				}
			}
			catch(Exception e)
			{
				// An exception leaves both flags as they were before the call and leaves numIcons
				// unchanged.
				e.Message.ToString();
			}
			
			return m_encryptionOn;
		}

		public bool systemMechanicOn()
		{
			RegistryUtility RU = new RegistryUtility("SOFTWARE\\iolo\\System Mechanic 6\\", false);
			RU.BaseRegistryKey = Registry.LocalMachine;

			string filePath =  "C:\\Program Files\\Sony\\IOLO System Mechanic\\SystemMechanic6.exe";

			try
			{
				// Unlike the encryption check, any non-null AppPath counts as installed; the same
				// value is the path AppLauncher.LaunchIolo starts.
				if(RU.Read("AppPath") != null)
				{
					m_SystemMechanic_installed = true;
					m_SystemMechanicOn = true;
					numIcons++;
				}
		   
				else if(System.IO.File.Exists(filePath))
				{
					m_SystemMechanic_installed = false;
					m_SystemMechanicOn = true;
					numIcons++;
				}
				else
				{
					m_SystemMechanicOn = false;
					m_SystemMechanic_installed = false;
				}
			}
			catch(Exception e)
			{
				e.Message.ToString();
			}
			
			return m_SystemMechanicOn;
		}

		public bool SafeITOn()
		{
			RegistryUtility RU = new RegistryUtility("SOFTWARE\\SafeIT Security\\Paths\\App Paths\\", false);
			RU.BaseRegistryKey = Registry.LocalMachine;

			string filePath =  "C:\\Program Files\\Sony\\Digital Document Shredder\\SafeITDocumentShredder.exe";

			try
			{
				// This value is the folder that AppLauncher.LaunchSafeIT joins with its executable
				// name.
				if(RU.Read("Digital Document Shredder") != null)
				{
					m_SafeIT_installed = true;
					m_SafeITOn = true;
					numIcons++;
				}
		   
				else if(System.IO.File.Exists(filePath))
				{
					m_SafeIT_installed = false;
					m_SafeITOn = true;
					numIcons++;
				}
				else
				{
					m_SafeITOn = false;
					m_SafeIT_installed = false;
				}
			}
			catch(Exception e)
			{
				e.Message.ToString();
			}
			
			return m_SafeITOn;
		}

		public bool DiskeeperOn()
		{
			RegistryUtility RU = new RegistryUtility("SOFTWARE\\Diskeeper Corporation\\Diskeeper\\Registration\\", false);
			RU.BaseRegistryKey = Registry.LocalMachine;

			string filePath =  "C:\\Program Files\\Sony\\Diskeeper\\FullEnglishDiskeeperHomeEdition9.0.545-OEM-Sony.exe";

			try
			{
				// PathName is the folder that AppLauncher.LaunchDiskeeper prefixes to its console
				// file.
				if(RU.Read("PathName") != null)
				{
					m_Diskeeper_installed = true;
					m_DiskeeperOn = true;
					numIcons++;
				}
		   
				else if(System.IO.File.Exists(filePath))
				{
					m_Diskeeper_installed = false;
					m_DiskeeperOn = true;
					numIcons++;
				}
				else
				{
					m_DiskeeperOn = false;
					m_Diskeeper_installed = false;
				}
			}
			catch(Exception e)
			{
				e.Message.ToString();
			}
			
			return m_DiskeeperOn;
		}

		public bool virusFireOn()
		{						
			RegistryUtility RU = new RegistryUtility("SOFTWARE\\Symantec\\Norton AntiVirus\\", false);
		
			RU.BaseRegistryKey = Registry.LocalMachine;
		
			// Like biometricsOn and SpySweeperOn, this method has no try block, so an exception
			// from opening the key propagates to the caller, including the constructor.
			if(RU.Read("install") != null)
			{
				m_virusFireOn = true;
				this.numIcons ++;
			}
			else
				m_virusFireOn = false;
		   
			return m_virusFireOn;
		}

		public bool SpySweeperOn()
		{						
			RegistryUtility RU = new RegistryUtility("SOFTWARE\\Webroot\\SpySweeper\\", false);
		
			RU.BaseRegistryKey = Registry.LocalMachine;
		
			// Presence is judged only by an InstallDate value existing; its content is not
			// checked.
			if(RU.Read("InstallDate") != null)
			{
				m_SpySweeperOn = true;
				this.numIcons ++;
			}
			else
				m_SpySweeperOn = false;
		   
			return m_SpySweeperOn;
		}

		/// <memember>numIcons is a place to keep track of how many icons, total, will show up in our tray.
		/// </memember>
		public int numIcons;

		public bool m_locateRecoverOn;

		public bool m_biometricsOn;

		public bool m_encryptionOn;
		/// <summary>
		/// This flag is true only when the registry confirms installation; m_encryptionOn can be
		/// true without it when only the file exists.
		/// </summary>
		public bool m_TPM_installed;

		public bool m_virusFireOn;

		public bool m_SystemMechanicOn;
		public bool m_SystemMechanic_installed;		

		public bool m_SafeITOn;
		public bool m_SafeIT_installed;

		public bool m_DiskeeperOn;
		public bool m_Diskeeper_installed;

		public bool m_SpySweeperOn;


	}
}
