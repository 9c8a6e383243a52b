/*
 * Drives the window's batch conversion end to end over a temporary folder tree, reaching its
 * private controls and handlers through Forms. The constructor builds the tree on disk, loads it
 * into the conversion tree view and picks M3U output. RunToEnd then starts a run and pumps
 * messages until the OK button is enabled, and the tests read the lines of the log list box. Each
 * test gets a fresh folder and window, since the fields are set again for every test instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace alrador.veeXChange.Tests
{
	public class BatchTests
	{
		readonly string root = Forms.TempDir();
		readonly veeXChangeCenter f = new veeXChangeCenter();
		/// <summary>
		/// Set in the constructor to tvToConvert. Its root node sits at Nodes[0] and holds a.m3u
		/// then sub, and sub holds b.b4s then deeper.
		/// </summary>
		readonly TreeView tree;

		public BatchTests()
		{
			// a.m3u already has the M3U extension, so the run logs a warning for it and converts
			// only the other two files.
			File.WriteAllText(Path.Combine(root, "a.m3u"), "#EXTM3U\n#EXTINF:215,A\n/music/a.mp3\n");
			Directory.CreateDirectory(Path.Combine(root, "sub", "deeper"));
			// The empty folder gets no tree node, so the root lists only a.m3u and sub.
			Directory.CreateDirectory(Path.Combine(root, "empty"));
			File.Copy("data/valid.b4s", Path.Combine(root, "sub", "b.b4s"));
			File.Copy("data/valid.b4s", Path.Combine(root, "sub", "deeper", "c.b4s"));
			CheckedListBox filter = Forms.Get<CheckedListBox>(f, "lbFilter");
			// Ticks the first two entries of the reader filter list before the folder is scanned.
			filter.SetItemChecked(0, true);
			filter.SetItemChecked(1, true);
			tree = Forms.Get<TreeView>(f, "tvToConvert");
			TreeNode n = new TreeNode(root);
			n.Checked = true;
			tree.Nodes.Add(n);
			// addDirectory fills the node from disk and returns 3 here: a.m3u, sub/b.b4s and
			// sub/deeper/c.b4s, counted through the nested folders.
			Assert.Equal(3, Forms.Call(f, "addDirectory", root, n));
			Forms.SelectOutput(f, "M3U");
		}

		internal static string[] RunToEnd(veeXChangeCenter f)
		{
			Forms.Call(f, "cmdStartBatch_Click", null, EventArgs.Empty);
			Button ok = Forms.Get<Button>(f, "cmdOK");
			// PumpUntil gives up after 30 seconds without failing, so a run that never ends is
			// caught by the callers' asserts on the log.
			Forms.PumpUntil(() => ok.Enabled);
			return Log(f);
		}

		static string[] Log(veeXChangeCenter f)
		{
			return Forms.Get<ListBox>(f, "eLog").Items.Cast<string>().ToArray();
		}

		[Fact]
		public void ConvertsTheTreeAndLogs()
		{
			Assert.Equal(new[] { "a.m3u", "sub" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(t => t.Text));
			string[] log = RunToEnd(f);
			Assert.Equal("Processing 3 files...", log.First());
			Assert.Contains(log, l => l.StartsWith("WARNING: Since output file '") && l.Contains("a.m3u"));
			Assert.Equal("Process finished, 2 of 3 files has been actually converted.", log.Last());
			// The first entry of valid.b4s lasts 215000 ms and is written as 215 seconds.
			Assert.Equal(new[] { "#EXTM3U", "#EXTINF:215,One" }, File.ReadLines(Path.Combine(root, "sub", "deeper", "c.m3u")).Take(2));
			Assert.True(File.Exists(Path.Combine(root, "sub", "b.m3u")));
			// No file ending in ~ may remain anywhere under the root once the run is over.
			Assert.Empty(Directory.GetFiles(root, "*~", SearchOption.AllDirectories));
		}

		[Fact]
		public void SkipsAnUncheckedFile()
		{
			// Unchecks b.b4s, the first child of sub, so the run counts only a.m3u and c.b4s and
			// converts just c.b4s.
			tree.Nodes[0].Nodes[1].Nodes[0].Checked = false;
			string[] log = RunToEnd(f);
			Assert.Equal("Processing 2 files...", log.First());
			Assert.Equal("Process finished, 1 of 2 files has been actually converted.", log.Last());
			Assert.False(File.Exists(Path.Combine(root, "sub", "b.m3u")));
		}

		[Fact]
		public void RemovesASelectedFileInAFolder()
		{
			TreeNode sub = tree.Nodes[0].Nodes[1];
			tree.SelectedNode = sub.Nodes[0];
			Forms.Call(f, "cmdRemove_Click", null, EventArgs.Empty);
			Assert.Equal(new[] { "deeper" }, sub.Nodes.Cast<TreeNode>().Select(t => t.Text));
		}

		[Fact]
		public void ClearEmptiesTheLogOfARun()
		{
			RunToEnd(f);
			Button save = Forms.Get<Button>(f, "cmdSaveLog");
			Assert.True(save.Enabled);
			// The finished run is closed with OK before the log is emptied, and emptying the log
			// must also disable saving it.
			Forms.Call(f, "cmdOK_Click", null, EventArgs.Empty);
			Forms.Call(f, "cmdEmptyLog_Click", null, EventArgs.Empty);
			Assert.Empty(Log(f));
			Assert.False(save.Enabled);
		}

		[Fact]
		public void CancelEndsTheRun()
		{
			Forms.Call(f, "cmdStartBatch_Click", null, EventArgs.Empty);
			// Aborts straight after the start without pumping any messages. The last log line must
			// then be the cancel notice, with OK enabled and Cancel disabled.
			Forms.Call(f, "onAbortProcess");
			Assert.Equal("Process cancelled by user", Log(f).Last());
			Assert.True(Forms.Get<Button>(f, "cmdOK").Enabled);
			Assert.False(Forms.Get<Button>(f, "cmdCancel").Enabled);
		}
	}

	public class ShownBatchTests
	{
		[Fact]
		public void ConvertsAFolderWithTheWindowShown()
		{
			string root = Forms.TempDir();
			// Copies valid.b4s 300 times, and each copy must become an .m3u file in the same
			// folder.
			for (int i = 0; i < 300; i++)
				File.Copy("data/valid.b4s", Path.Combine(root, i + ".b4s"));
			using (veeXChangeCenter f = new veeXChangeCenter())
			{
				f.Show();
				TreeNode n = new TreeNode(root);
				n.Checked = true;
				Forms.Get<TreeView>(f, "tvToConvert").Nodes.Add(n);
				Forms.Call(f, "addDirectory", root, n);
				Forms.SelectOutput(f, "M3U");
				Assert.Equal("Process finished, 300 of 300 files has been actually converted.", BatchTests.RunToEnd(f).Last());
				Assert.Equal(300, Directory.GetFiles(root, "*.m3u").Length);
			}
		}
	}
}
