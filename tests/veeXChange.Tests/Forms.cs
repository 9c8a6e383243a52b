/*
 * Test helpers that reach the form's private fields and methods by reflection, pick an output
 * writer, pump window messages and make temporary folders. The file also holds start-up checks on
 * the main window's lists and on the help file. The assembly attribute makes the test classes run
 * one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace alrador.veeXChange.Tests
{
	/// <summary>Reaches the form's private members, so tests drive its own code.</summary>
	static class Forms
	{
		/// <summary>
		/// Finds instance members only, public and non-public alike; static members are not found.
		/// </summary>
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static T Get<T>(object o, string field)
		{
			// If the field name is wrong, GetField returns null and the call throws; a wrong T
			// throws InvalidCastException.
			return (T)o.GetType().GetField(field, All).GetValue(o);
		}

		public static object Call(object o, string method, params object[] args)
		{
			// Matches on name and argument count only, never on types, and invokes the first
			// match. A null argument fills any reference parameter, as in (null, EventArgs.Empty)
			// for click handlers.
			foreach (MethodInfo m in o.GetType().GetMethods(All))
				if (m.Name == method && m.GetParameters().Length == args.Length)
					return m.Invoke(o, args);
			throw new MissingMethodException(method);
		}

		public static void SelectOutput(veeXChangeCenter f, string type)
		{
			ComboBox output = Get<ComboBox>(f, "cmbOutput");
			// First throws if no writer in the combo box reports this type string, such as "M3U"
			// or "B4S".
			output.SelectedItem = output.Items.Cast<PlaylistWriter>().First(w => w.getType() == type);
		}

		/// <summary>Runs the window's messages until done holds, for 30 seconds at the most.</summary>
		public static void PumpUntil(Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.Elapsed.TotalSeconds < 30)
			{
				// Handles pending messages and then sleeps 20 ms, so a running batch can update
				// the form. On timeout the method returns without failing.
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		public static string TempDir()
		{
			// The N format gives 32 hex digits with no hyphens, so each call yields a new folder
			// under the system temp path.
			string d = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(d);
			return d;
		}
	}

	public class StartTests
	{
		[Fact]
		public void MainWindowListsReadersAndWriters()
		{
			using (veeXChangeCenter f = new veeXChangeCenter())
			{
				string filters = string.Join("|", Forms.Get<CheckedListBox>(f, "lbFilter").Items.Cast<object>());
				Assert.Contains("B4S playlist (*.b4s)", filters);
				Assert.Contains("M3U (Extended M3U) playlist (*.m3u)", filters);
				ComboBox output = Forms.Get<ComboBox>(f, "cmbOutput");
				Assert.Contains(output.Items.Cast<object>(), w => w is B4SManager);
				Assert.Contains(output.Items.Cast<object>(), w => w is M3UManager);
			}
		}

		[Fact]
		public void HelpFileShipsBesideTheProgram()
		{
			string chm = Encoding.ASCII.GetString(File.ReadAllBytes("veeXChange Help.chm"));
			// ITSF is the signature at the start of a compiled HTML help file. The file is read
			// from the working folder.
			Assert.StartsWith("ITSF", chm);
			Assert.Contains("/index.html", chm);
			Assert.Contains("veeXChange Help", chm);
		}
	}
}
