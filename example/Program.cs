/*
 * Prints every public field of a freshly built PELVOVANStatus as name and value. With arguments,
 * it then calls the AppLauncher method named by the first argument and passes the remaining
 * arguments to it as strings.
 */
using System;
using System.Reflection;

namespace VSC.Example
{
	/// <summary>
	/// Plays the tray's part: reads the status once, then runs one AppLauncher method if named.
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			PELVOVANStatus status = new PELVOVANStatus();
			foreach(FieldInfo field in typeof(PELVOVANStatus).GetFields())
				Console.WriteLine(field.Name + " " + field.GetValue(status));

			if(args.Length == 0)
				return 0;

			// Lookup is by exact, case-sensitive name among public instance methods declared on
			// AppLauncher itself, so inherited methods such as ToString are never found.
			MethodInfo method = typeof(AppLauncher).GetMethod(args[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			string[] rest = new string[args.Length - 1];
			Array.Copy(args, 1, rest, 0, rest.Length);
			// An unknown name or a wrong argument count prints usage and exits 1. For example,
			// args {"X", "a"} give rest {"a"}, which needs a one-parameter method.
			if(method == null || method.GetParameters().Length != rest.Length)
			{
				Console.WriteLine("usage: Example.exe [LaunchApp path | LaunchEncryption | LaunchBiometrics | LaunchNIS | LaunchSpySweeper | LaunchIolo | LaunchDiskeeper | LaunchSafeIT | InstallEncryption | InstallIolo | InstallDiskeeper | InstallSafeIT]");
				return 1;
			}
			method.Invoke(new AppLauncher(), rest);
			return 0;
		}
	}
}
