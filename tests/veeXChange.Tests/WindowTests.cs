/*
 * Checks window behaviour with the form shown. The about pane must open from both the menu and the
 * tray menu and then close, and minimizing must show the tray icon only while miSysTray is
 * checked.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace alrador.veeXChange.Tests
{
	public class WindowTests
	{
		[Fact]
		public void AboutOpensFromMenuAndTrayAndCloses()
		{
			using (veeXChangeCenter f = new veeXChangeCenter())
			{
				f.Show();
				AboutPane ap = Forms.Get<AboutPane>(f, "ap");
				int shown = 0;
				ap.VisibleChanged += delegate
				{
					if (ap.Visible)
					{
						shown++;
						// Posted with BeginInvoke, so the close click runs from the message loop
						// after the pane is showing, not inside the visibility change.
						ap.BeginInvoke((MethodInvoker)delegate { Forms.Call(ap, "cmdClose_Click", null, EventArgs.Empty); });
					}
				};
				foreach (string item in new[] { "miAbout", "tmAbout" })
				{
					Forms.Call(f, item + "_Click", null, EventArgs.Empty);
					Assert.Equal(DialogResult.OK, ap.DialogResult);
					Assert.False(ap.Visible);
				}
				Assert.Equal(2, shown);
			}
		}

		[Fact]
		public void MinimizingGoesToTheTrayOnlyWithTheOption()
		{
			using (veeXChangeCenter f = new veeXChangeCenter())
			{
				f.Show();
				NotifyIcon tray = Forms.Get<NotifyIcon>(f, "tray");
				// miSysTray_Click toggles the option, so it is clicked only when the option is
				// off.
				if (!Forms.Get<MenuItem>(f, "miSysTray").Checked)
					Forms.Call(f, "miSysTray_Click", null, EventArgs.Empty);
				f.WindowState = FormWindowState.Minimized;
				Forms.PumpUntil(() => tray.Visible);
				Assert.True(tray.Visible);
				Forms.Call(f, "tmRestore_Click", null, EventArgs.Empty);
				Forms.PumpUntil(() => f.WindowState == FormWindowState.Normal);
				Assert.Equal(FormWindowState.Normal, f.WindowState);
				Assert.False(tray.Visible);
				// This click turns the option off again, so the next minimize must leave the tray
				// icon hidden.
				Forms.Call(f, "miSysTray_Click", null, EventArgs.Empty);
				f.WindowState = FormWindowState.Minimized;
				Forms.PumpUntil(() => f.WindowState == FormWindowState.Minimized);
				Assert.Equal(FormWindowState.Minimized, f.WindowState);
				Assert.False(tray.Visible);
			}
		}
	}
}
