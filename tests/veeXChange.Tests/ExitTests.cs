using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace alrador.veeXChange.Tests
{
	public class ExitTests
	{
		/// <summary>
		/// Mono reads HOME, and so the registry's place, once at start, so each run of the main
		/// window is a process of its own: this assembly started with the options to toggle.
		/// </summary>
		public static void Main(string[] toggle)
		{
			veeXChangeCenter f = new veeXChangeCenter();
			f.Shown += delegate
			{
				Console.Write(Forms.Get<MenuItem>(f, "miSysTray").Checked + " " + Forms.Get<MenuItem>(f, "miAutoMinimize").Checked);
				foreach (string item in toggle)
					Forms.Call(f, item + "_Click", null, EventArgs.Empty);
				f.Close();
			};
			Application.Run(f);
			RegistryKey options = Registry.CurrentUser.OpenSubKey(@"Software\alrador\veeXChange");
			Console.Write(" " + options.GetValue("Go to Tray") + " " + options.GetValue("Auto Minimize"));
		}

		static string Run(string home, string toggle)
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(ExitTests).Assembly.CodeBase).LocalPath + "\" " + toggle);
			start.EnvironmentVariables["HOME"] = home;
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			using (Process p = Process.Start(start))
			{
				string output = p.StandardOutput.ReadToEnd();
				Assert.True(p.WaitForExit(60000));
				Assert.Equal(0, p.ExitCode);
				return output;
			}
		}

		[Fact]
		public void ExitSavesTheOptionsForTheNextStart()
		{
			string home = Forms.TempDir();
			Assert.Equal("False False Yes No", Run(home, "miSysTray"));
			Assert.Equal("True False No Yes", Run(home, "miSysTray miAutoMinimize"));
			Assert.Equal("False True No Yes", Run(home, ""));
		}
	}
}
