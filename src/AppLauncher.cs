/*
 * Starts the helper programs behind the status icons, from fixed paths or from a path read out of
 * HKEY_LOCAL_MACHINE. Each public method fills a ProcessStartInfo, or passes a plain path, to one
 * of the two private RunApp overloads. RunApp starts the process, disposes the returned handle at
 * once, and turns any exception into a false result that the public methods ignore. The Install
 * methods start the same fixed paths that PELVOVANStatus checks as its file fallback.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;

namespace VSC
{
	public class AppLauncher
	{
		public AppLauncher()
		{
		}

		public void LaunchApp( string appExe )
		{
			RunApp( appExe );
		}

		public void LaunchEncryption()
		{
			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = "C:\\Windows\\system32\\IfxSpMgt.cpl";			
			
			RunApp( psi );
			
		}
		
		public void InstallEncryption()
		{
			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = "C:\\Infineon\\setup.exe";			
			
			RunApp( psi );
		}
		
		public void LaunchBiometrics()
		{
			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = "C:\\Program Files\\Protector Suite QL\\ctlcntr.exe";
			// The working directory is the program's own folder, so files it opens by relative
			// path resolve there rather than in this process's current directory.
			psi.WorkingDirectory = "C:\\Program Files\\Protector Suite QL\\";
			RunApp( psi );
		}


		public void LaunchNIS()
		{
			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = "C:\\Program Files\\Common Files\\Symantec Shared\\NPC\\uiStub.exe";
			// Setting Arguments is why this call needs the ProcessStartInfo overload of RunApp
			// rather than the plain-path one.
			psi.Arguments = "{68175F05-68E7-47e7-A1F2-4CE1DEE316EE}";
			RunApp( psi );
		}

		public void LaunchSpySweeper()
		{
			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = "C:\\Program Files\\Webroot\\Spy Sweeper\\SpySweeperUI.exe";			
			
			RunApp( psi );
		}

		public void InstallIolo()
		{
			try
			{
				ProcessStartInfo psi = new ProcessStartInfo();
				psi.FileName = "C:\\Program Files\\Sony\\IOLO System Mechanic\\SystemMechanic6.exe";
				RunApp( psi );
			}
			catch(Exception e)
			{
				e.Message.ToString();
			}
		}

		public void LaunchIolo()
		{
			RegistryUtility RU = new RegistryUtility("SOFTWARE\\iolo\\System Mechanic 6\\", false);
			// RegistryUtility defaults to the current-user hive, so this override must come before
			// Read.
			RU.BaseRegistryKey = Registry.LocalMachine;

			ProcessStartInfo psi = new ProcessStartInfo();
			// If the AppPath value is missing, Read returns null, no file name is set, and
			// Process.Start throws; RunApp catches that and returns false.
			psi.FileName = RU.Read("AppPath");
			RunApp( psi );
		}

		public void InstallDiskeeper()
		{
			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = "C:\\Program Files\\Sony\\Diskeeper\\FullEnglishDiskeeperHomeEdition9.0.545-OEM-Sony.exe";
			RunApp( psi );
		}


		public void LaunchDiskeeper()
		{
			RegistryUtility RU = new RegistryUtility("SOFTWARE\\Diskeeper Corporation\\Diskeeper\\Registration\\", false);
			RU.BaseRegistryKey = Registry.LocalMachine;

			ProcessStartInfo psi = new ProcessStartInfo();
			// A null result from Read concatenates as an empty string, so a missing value leaves
			// only the suffix as the path and the start fails inside RunApp.
			psi.FileName = RU.Read("PathName") + "\\Diskeeper.msc";			
			RunApp( psi );
		}
	
		public void InstallSafeIT()
		{
			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = "C:\\Program Files\\Sony\\Digital Document Shredder\\SafeITDocumentShredder.exe";			
			
			RunApp( psi );
		}
		public void LaunchSafeIT()
		{
			RegistryUtility RU = new RegistryUtility("SOFTWARE\\SafeIT Security\\Paths\\App Paths\\", false);
			RU.BaseRegistryKey = Registry.LocalMachine;

			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = RU.Read("Digital Document Shredder")  + "\\SITFileShredding.exe";	
			
			RunApp( psi );
		}
		
		/// <summary>
		/// For running PELVOVANStatus icons that do not have arguments
		/// </summary>
		/// <param name="sAppExe"></param>
		/// <returns></returns>
		bool RunApp(string sAppExe)
		{
			try
			{
				// Process.Start can return null when no new process is started, and using accepts
				// null, so that case still returns true. Disposing only releases the handle; the
				// started program keeps running.
				using(Process p = Process.Start(sAppExe))
				{
					return true;
				}
			}
			catch(Exception e)
			{
				e.Message.ToString();
				return false;
			}
		
		}

		/// <summary>
		/// For running PELVOVANStatus icons that do have arguments
		/// </summary>
		/// <param name="psi"></param>
		/// <returns></returns>
		bool RunApp(ProcessStartInfo psi)
		{
			try
			{
				// Same rule as the string overload: a null Process still returns true, and any
				// start failure, such as a missing file, returns false.
				using(Process p = Process.Start(psi))
				{
					return true;
				}
			}
			catch(Exception e)
			{
				e.Message.ToString();
				return false;
			}		
		}
	}   
}
