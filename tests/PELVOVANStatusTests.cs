using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace VSC.Tests
{
	public class PELVOVANStatusTests
	{
		[Fact]
		public void RunningRpcnetTurnsLocateRecoverOnAndCountsItsIcon()
		{
			PELVOVANStatus without = new PELVOVANStatus();
			Assert.False(without.m_locateRecoverOn);

			string rpcnet = Path.Combine(Path.GetTempPath(), "rpcnet");
			File.Copy("/bin/sleep", rpcnet, true);
			ProcessStartInfo psi = new ProcessStartInfo(rpcnet, "30");
			psi.UseShellExecute = false;
			Process p = Process.Start(psi);
			try
			{
				PELVOVANStatus with = new PELVOVANStatus();
				Assert.True(with.m_locateRecoverOn);
				Assert.Equal(without.numIcons + 1, with.numIcons);
			}
			finally
			{
				p.Kill();
				p.WaitForExit();
			}
		}
	}
}
