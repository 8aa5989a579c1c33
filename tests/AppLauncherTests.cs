/*
 * Checks which program each AppLauncher method starts. Each check clears a shared log file, calls
 * the method, and polls the log for the line the started program writes. The constructor lays out
 * the programs and points them at the log before any check runs.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace VSC.Tests
{
	public class AppLauncherTests
	{
		static readonly string Log = Path.Combine(Path.GetTempPath(), "vsc-stub.log");

		public AppLauncherTests()
		{
			StandIns.LayOut();
			// Set in this process so that programs started from it inherit the variable and write
			// to this log.
			Environment.SetEnvironmentVariable("VSC_STUB_LOG", Log);
		}

		/// <summary>
		/// The line that the stand-in records once launch has started it, or null when nothing
		/// starts within waitMs.
		/// </summary>
		static string Started(Action launch, int waitMs)
		{
			// Removes the previous check's line so that it cannot be mistaken for this launch.
			File.Delete(Log);
			launch();
			// Polls every 100 ms, so a wait of 10000 allows up to 100 reads before giving up with
			// null.
			for(int waited = 0; waited < waitMs; waited += 100)
			{
				string line = File.Exists(Log) ? File.ReadAllText(Log) : "";
				// Only a line ending in a newline counts, so a half-written log is read again on
				// the next poll.
				if(line.EndsWith("\n"))
					return line.TrimEnd('\n');
				Thread.Sleep(100);
			}
			return null;
		}

		[Fact]
		public void LaunchesEachInstalledTool()
		{
			AppLauncher launcher = new AppLauncher();
			Assert.StartsWith("started /Program Files/Common Files/Symantec Shared/NPC/uiStub.exe args [{68175F05-68E7-47e7-A1F2-4CE1DEE316EE}] in ", Started(launcher.LaunchNIS, 10000));
			Assert.Equal("started /Program Files/Protector Suite QL/ctlcntr.exe args [] in /Program Files/Protector Suite QL", Started(launcher.LaunchBiometrics, 10000));
			Assert.StartsWith("started /Program Files/Diskeeper Corporation/Diskeeper/Diskeeper.msc args [] in ", Started(launcher.LaunchDiskeeper, 10000));
		}

		[Fact]
		public void LaunchWithItsRegistryValueMissingStartsNothing()
		{
			// The value is deleted so that LaunchSafeIT has no path to start. The finally block
			// restores it so later checks see the original layout.
			RegistryUtility safeIT = StandIns.Machine("SOFTWARE\\SafeIT Security\\Paths\\App Paths\\");
			string safeITPath = safeIT.Read("Digital Document Shredder");
			Assert.True(safeIT.DeleteKey("Digital Document Shredder"));
			try
			{
				Assert.Null(Started(new AppLauncher().LaunchSafeIT, 2000));
			}
			finally
			{
				safeIT.Write("Digital Document Shredder", safeITPath);
			}
		}

		[Fact]
		public void InstallIoloStartsTheSystemMechanicInstaller()
		{
			Assert.StartsWith("started /Program Files/Sony/IOLO System Mechanic/SystemMechanic6.exe args [] in ", Started(new AppLauncher().InstallIolo, 10000));
		}
	}
}
