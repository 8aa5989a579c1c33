using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace VSC.Tests
{
	/// <summary>
	/// The machine the tests run on: the stand-ins of stubs/, laid out by the README's script for
	/// the folder the program runs from, and registry paths under HKLM.
	/// </summary>
	static class StandIns
	{
		static bool m_laidOut;

		/// <summary>
		/// Once per test run. A test that changes the layout puts it back itself.
		/// </summary>
		public static void LayOut()
		{
			if(m_laidOut)
				return;
			string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/windows.sh");
			ProcessStartInfo psi = new ProcessStartInfo("bash", "\"" + script + "\" \"" + Environment.CurrentDirectory + "\"");
			psi.UseShellExecute = false;
			Process p = Process.Start(psi);
			p.WaitForExit();
			Assert.Equal(0, p.ExitCode);
			m_laidOut = true;
		}

		public static RegistryUtility Machine(string subKey)
		{
			RegistryUtility RU = new RegistryUtility(subKey, false);
			RU.BaseRegistryKey = Registry.LocalMachine;
			return RU;
		}
	}
}
