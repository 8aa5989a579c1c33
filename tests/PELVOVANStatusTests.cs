/*
 * Checks that PELVOVANStatus sets its flags and icon count from what it finds when built: registry
 * values, an installer file, and a running process. Each check changes the machine only inside try
 * and undoes the change in finally, so the layout stays the same for every other check.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace VSC.Tests
{
	public class PELVOVANStatusTests
	{
		public PELVOVANStatusTests()
		{
			StandIns.LayOut();
		}

		[Fact]
		public void DetectsToolsByRegistryValueThenInstallerFile()
		{
			RegistryUtility safeIT = StandIns.Machine("SOFTWARE\\SafeIT Security\\Paths\\App Paths\\");
			RegistryUtility diskeeper = StandIns.Machine("SOFTWARE\\Diskeeper Corporation\\Diskeeper\\Registration\\");
			string safeITPath = safeIT.Read("Digital Document Shredder");
			string diskeeperPath = diskeeper.Read("PathName");
			string installer = "C:\\Program Files\\Sony\\Diskeeper\\FullEnglishDiskeeperHomeEdition9.0.545-OEM-Sony.exe";
			// Removes two registry values and moves an installer aside. This leaves one tool with
			// only its installer file and one with neither.
			Assert.True(safeIT.DeleteKey("Digital Document Shredder"));
			Assert.True(diskeeper.DeleteKey("PathName"));
			File.Move(installer, installer + ".away");
			try
			{
				PELVOVANStatus status = new PELVOVANStatus();
				Assert.True(status.m_biometricsOn);
				Assert.True(status.m_encryptionOn && status.m_TPM_installed);
				Assert.True(status.m_virusFireOn);
				Assert.True(status.m_SystemMechanicOn && status.m_SystemMechanic_installed);
				Assert.True(status.m_SpySweeperOn);
				// The installer file alone: on, not installed.
				Assert.True(status.m_SafeITOn);
				Assert.False(status.m_SafeIT_installed);
				// Neither value nor file: off.
				Assert.False(status.m_DiskeeperOn || status.m_Diskeeper_installed);
				Assert.False(status.m_locateRecoverOn);
				// The expected icon count once the two tools above have lost their registry
				// values.
				Assert.Equal(4 + 6, status.numIcons);
			}
			finally
			{
				safeIT.Write("Digital Document Shredder", safeITPath);
				diskeeper.Write("PathName", diskeeperPath);
				File.Move(installer + ".away", installer);
			}
		}

		[Fact]
		public void RunningRpcnetTurnsLocateRecoverOnAndCountsItsIcon()
		{
			// Built before the process starts, so its count is the baseline for the comparison
			// below.
			PELVOVANStatus without = new PELVOVANStatus();
			Assert.False(without.m_locateRecoverOn);

			// Copies /bin/sleep to a file named rpcnet and runs it for 30 seconds, so a process of
			// that name exists while the second status is built.
			string rpcnet = Path.Combine(Path.GetTempPath(), "rpcnet");
			File.Copy("/bin/sleep", rpcnet, true);
			ProcessStartInfo psi = new ProcessStartInfo(rpcnet, "30");
			psi.UseShellExecute = false;
			Process p = Process.Start(psi);
			try
			{
				PELVOVANStatus with = new PELVOVANStatus();
				Assert.True(with.m_locateRecoverOn);
				// The running process adds exactly one icon to the baseline count.
				Assert.Equal(without.numIcons + 1, with.numIcons);
			}
			finally
			{
				// Kills the process and waits for it to exit, so it is gone before the next check
				// builds a status.
				p.Kill();
				p.WaitForExit();
			}
		}
	}
}
