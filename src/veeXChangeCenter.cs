/*
 * Converts playlist files from one format to another, either one file at a time or for every
 * matching file under chosen folders. At construction, reader and writer objects are registered in
 * two static lists, and updateParsers turns them into the output choices and the input filters. In
 * single-file mode, loadFile calls readFile, which picks a reader by file extension and fills
 * loadedEntries; prepareToSaveFile and saveFile then pass those entries to the writer chosen in
 * cmbOutput. In batch mode, selectFolder builds a checked tree and batchConvert starts a worker
 * thread. That thread hands each file back to the window's thread through Invoke, while a timer
 * polls the thread to detect the end of the run. Both modes share input, output, loadedEntries and
 * the batchConvertInProcess flag, and onExitApp saves the options to the registry.
 */
namespace alrador.veeXChange
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
		using System.IO;
	using Microsoft.Win32;
	using System.Text;

	/// <summary>
	/// Main window of the program; Main creates it and runs the message loop on it.
	/// </summary>
	public class veeXChangeCenter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.OpenFileDialog ofd;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusBar statusbar;
		private System.Windows.Forms.StatusBarPanel sbMsg;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miOptions;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.MenuItem miOpen;
		private System.Windows.Forms.MenuItem miBatch;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.MenuItem miSave;
		private System.Windows.Forms.MenuItem miSysTray;
		private System.Windows.Forms.MenuItem miTOC;
		private System.Windows.Forms.MenuItem miAbout;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton tbOpen;
		private System.Windows.Forms.ToolBarButton tbSave;
		private System.Windows.Forms.ToolBarButton tbBatch;
		private System.Windows.Forms.ToolBarButton tbHelp;
		private System.Windows.Forms.ToolBarButton tbSepFile;
		private System.Windows.Forms.TabControl tabHost;
		private System.Windows.Forms.TabPage tpSingleFile;
		private System.Windows.Forms.TabPage tpBatch;
		private System.Windows.Forms.Panel paneMain;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdWrite;
		private System.Windows.Forms.ListBox eResults;
		private System.Windows.Forms.Button cmdBrowse;
		private System.Windows.Forms.TextBox eFile;
		private System.Windows.Forms.FolderBrowserDialog fbd;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button cmdSelectFolder;
		private System.Windows.Forms.ProgressBar pbCompleted;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox eLog;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Button cmdStartBatch;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label txtPercentCompleted;
		private System.Windows.Forms.TreeView tvToConvert;
		private System.Windows.Forms.CheckedListBox lbFilter;
		private System.Windows.Forms.Label txtFilter;
		private System.Windows.Forms.Timer clock4Tray;
		private System.Windows.Forms.StatusBarPanel sbProcessFeedback;
		private System.Windows.Forms.Label txtFilesToConvert;
		private System.Windows.Forms.Label txtLog;
		private System.Windows.Forms.Label txtConvertAndSave;
		private System.Windows.Forms.Label txtPlaylistContent;
		private System.Windows.Forms.Label txtToParse;
		private System.Windows.Forms.Button cmdEmptyLog;
		private System.Windows.Forms.Button cmdSaveLog;
		private System.Windows.Forms.SaveFileDialog saveLogDialog;
		private System.Windows.Forms.Button cmdRemove;
		private System.Windows.Forms.ToolTip hint;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.MenuItem miFileSep;
		private System.Windows.Forms.ToolBarButton tbSepOptions;
		private System.Windows.Forms.ComboBox cmbOutput;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label lblOutput;
		private System.Windows.Forms.ToolBarButton tbSizer;
		private System.Windows.Forms.CheckBox chkOverwrite;
		private System.Windows.Forms.SaveFileDialog sfd;
		private System.Windows.Forms.NotifyIcon tray;
		private System.Windows.Forms.ImageList uiImages16;
		private System.Windows.Forms.ToolBarButton tbNullSep;
		private System.Windows.Forms.ToolBarButton tbNullSep2;
		private System.Windows.Forms.ImageList uiImages24;
		private System.Windows.Forms.StatusBar iconCache;
		private System.Windows.Forms.StatusBarPanel sbicNull;
		private System.Windows.Forms.StatusBarPanel cachedLoadingIcon;
		private System.Windows.Forms.StatusBarPanel cachedSavingIcon;
		private System.Windows.Forms.StatusBarPanel cachedReadyIcon;
		private System.Windows.Forms.StatusBarPanel cachedIdleIcon;
		private System.Windows.Forms.StatusBarPanel cachedProc1Icon;
		private System.Windows.Forms.StatusBarPanel cachedProc2Icon;
		private System.Windows.Forms.StatusBarPanel cachedMsgIcon;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.MenuItem miAutoMinimize;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.ContextMenu cmTray;
		private System.Windows.Forms.MenuItem tmRestore;
		private System.Windows.Forms.MenuItem tmAbort;
		private System.Windows.Forms.MenuItem tmAbout;
		private System.Windows.Forms.MenuItem tmSep1;
		private System.Windows.Forms.MenuItem tmSep2;
		private System.Windows.Forms.MenuItem tmAbortExit;
		private System.Windows.Forms.MenuItem tmExit;
		private System.Windows.Forms.Timer clock4BatchProcess;
		private System.Windows.Forms.StatusBarPanel cachedProcMsg1Icon;
		private System.Windows.Forms.StatusBarPanel cachedProcMsg2Icon;

		/// <summary>
		/// Registration order matters: determineInputParser returns the first reader that claims an
		/// extension, and the filter list and open-dialog filter follow this order.
		/// </summary>
		private static ArrayList readers = new ArrayList();
		private static ArrayList writers = new ArrayList();

		/// <summary>
		/// The writer chosen by determineOutputParser. It is set before every single-file save and
		/// once at batch start, and every file of a run uses it.
		/// </summary>
		private PlaylistWriter output;
		private PlaylistReader input;
		/// <summary>
		/// Holds the entries of the last successful readFile and is null after a failed one. Batch
		/// runs overwrite it file by file, so the single-file save is disabled after a run.
		/// </summary>
		private PlaylistEntries loadedEntries;

		private Icon icoLoading;
		private Icon icoSaving;
		private Icon icoReady;
		private Icon icoIdle;
		/// <summary>
		/// icoProcessing1 and icoProcessing2 are the pair clock4Tray alternates in the tray.
		/// logEvent switches them to the message variants on a warning, and Resize resets them to
		/// the plain phases.
		/// </summary>
		private Icon icoProcessing1;
		private Icon icoProcessing2;
		private Icon icoProcPhase1;
		private Icon icoProcPhase2;
		private Icon icoProcMsgPhase1;
		private Icon icoProcMsgPhase2;
		private Icon icoMessage;

		/// <summary>
		/// Per-user settings key. The constructor reads the folder, tray and auto-minimize options
		/// from it, and onExitApp writes them back.
		/// </summary>
		private Microsoft.Win32.RegistryKey regRoot;
		private bool goToTray = true;
		private bool autoMinimize = false;

		/// <summary>
		/// Worker thread of the current batch run. It is null after an abort.
		/// </summary>
		private System.Threading.Thread converterProcess;
		/// <summary>
		/// Set by onAbortProcess so the batch timer does not report a normal finish, and so
		/// onConversionOver does not show 100 %. onConversionOver clears it again.
		/// </summary>
		private bool cancelProcess = false;
		private int itemsTotal;
		private int processed;
		private int actuallyConverted = 0;
		/// <summary>
		/// Set by any non-informational logEvent. It makes the tray show the message icon when the
		/// run ends.
		/// </summary>
		private bool warningPending = false;
		/// <summary>
		/// atomicOpRunning and currentPath together mark the time in which a "~" temporary file for
		/// currentPath may exist on disk. onAbortProcess uses them to delete it.
		/// </summary>
		private bool atomicOpRunning = false;
		private string currentPath = "";

		private bool batchConvertInProcess = false;
		/// <summary>
		/// One about dialog is created with the form and reused by both About commands.
		/// </summary>
		private AboutPane ap = new AboutPane();
		private System.Windows.Forms.HelpProvider helpProvider;

		public veeXChangeCenter()
		{			
			InitializeComponent();

			// The icons come from panels of the hidden iconCache status bar, which
			// InitializeComponent loads from resources. The form copies them into fields for quick
			// swapping.
			icoReady = cachedReadyIcon.Icon;
			icoLoading = cachedLoadingIcon.Icon;
			icoSaving = cachedSavingIcon.Icon;
			icoIdle = cachedIdleIcon.Icon;
			icoMessage = cachedMsgIcon.Icon;
			icoProcPhase1 = cachedProc1Icon.Icon;
			icoProcPhase2 = cachedProc2Icon.Icon;
			icoProcMsgPhase1 = cachedProcMsg1Icon.Icon;
			icoProcMsgPhase2 = cachedProcMsg2Icon.Icon;


			// The tray animation starts with the plain processing phases. The message phases are
			// chosen only after a warning.
			icoProcessing1 = icoProcPhase1;
			icoProcessing2 = icoProcPhase2;

			// CreateSubKey opens each level and creates it when absent, so the key exists from the
			// first run onward.
			regRoot = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("alrador").CreateSubKey("veeXChange");

			// The same manager instance goes into both lists, so it acts as a reader and as a
			// writer.
			B4SManager b4s = new B4SManager();
			registerReaderParser(b4s);
			registerWriterParser(b4s);

			M3UManager m3u = new M3UManager();
			registerReaderParser(m3u);
			registerWriterParser(m3u);

			// This must run after all registrations, because it builds the output combo and input
			// filters from the lists as they stand now.
			updateParsers();

			fbd.SelectedPath = (string)regRoot.GetValue("MRU");
			try
			{
				// GetValue returns null for a missing value, so the Equals call throws; a
				// non-string value fails the cast. Both cases fall to the catch and give false.
				goToTray = ((string)regRoot.GetValue("Go to Tray")).Equals("Yes");
			}
			catch
			{
				goToTray = false;
			}

			try
			{
				autoMinimize = ((string)regRoot.GetValue("Auto Minimize")).Equals("Yes");
			}
			catch
			{
				autoMinimize = false;
			}
			
		
			sbProcessFeedback.Icon = icoReady;
			miSysTray.Checked = goToTray;
			miAutoMinimize.Checked = autoMinimize;

			// Abort items in the tray menu stay disabled until batchConvert enables them.
			tmAbort.Enabled = false;
			tmAbortExit.Enabled = false;
			tmExit.Enabled = true;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for its common dialogs and controls.
		/// </summary>
		[STAThread]
		static void Main() 
		{

			veeXChangeCenter newForm = new veeXChangeCenter();
			Application.Run(newForm);
			
		}

		public static void registerReaderParser(PlaylistReader reader) 
		{
			readers.Add(reader);
		}

		public static void registerWriterParser(PlaylistWriter writer) 
		{
			writers.Add(writer);
		}

		private void updateParsers() 
		{
			cmbOutput.BeginUpdate();
			cmbOutput.Items.Clear();
			// Sorting orders the writers by their ToString text, not by registration order.
			cmbOutput.Sorted = true;
			foreach (PlaylistWriter w in writers) 
			{
				cmbOutput.Items.Add(w);
			}
			cmbOutput.SelectedIndex = cmbOutput.Items.Count>0?1:0;
			cmbOutput.EndUpdate();

			// Each reader adds "Name (*.a;*.b)|*.a;*.b|" to the dialog filter. For example, a
			// reader with extensions "m3u" and "pls" adds "Name (*.m3u;*.pls)|*.m3u;*.pls|".
			string extsTmp, filterTmp = "";
			lbFilter.Items.Clear();
			foreach (PlaylistReader r in readers) 
			{
				filterTmp += r;
				extsTmp = "";
				for (int i=0; i<r.getExtensions().Length; i++) 
				{
					extsTmp += "*." + r.getExtensions()[i] + ";";
				}
				// This removes the separator after the last pattern, so "*.m3u;*.pls;" becomes
				// "*.m3u;*.pls".
				extsTmp = extsTmp.TrimEnd(';');
				filterTmp += " (" + extsTmp + ")|" + extsTmp + "|";
				// The joined pattern string becomes the FilterItem's ext. addDirectory passes it
				// to Directory.GetFiles when scanning folders.
				lbFilter.Items.Add(new FilterItem(r.ToString(), extsTmp));
			}
			// The trailing "|" of the last reader is trimmed before the catch-all entry is
			// appended, so no empty filter pair appears.
			ofd.Filter = filterTmp.TrimEnd('|') + "|All files (*.*)|*.*";
			ofd.FilterIndex = 0;
			// The first reader's filter starts checked, so a folder scan has at least one pattern
			// until the user changes it.
			lbFilter.SetItemChecked(0, true);
		}

		private PlaylistReader determineInputParser(string filename) 
		{
			// The extension is the text after the last dot, lowercased. For example,
			// "C:\lists\Party.B4S" gives "b4s". A name with no dot yields the whole name, which
			// normally matches no reader.
			string[] ar = filename.Split(".".ToCharArray());
			string fileExt = ar[ar.Length-1].ToLower();
			foreach (PlaylistReader r in readers) 
			{
				for (int i = 0; i < r.getExtensions().Length; i++) 
				{
					// Both sides are lowercased, so readers may list their extensions in any case.
					if (r.getExtensions()[i].ToLower() == fileExt) 
					{
						return r;
					}
				}
			}
			// A null return means no registered reader handles the extension. readFile then
			// reports failure and drops the entries loaded before, as a failed load does.
			return null;
		}

		private string[] determineInputFilters() 
		{
			// The patterns of the checked filters come back in checked order. With nothing
			// checked, the array is empty and addDirectory adds no files.
			string[] exts = new string[lbFilter.CheckedItems.Count];
			for (int i=0; i<lbFilter.CheckedItems.Count; i++) 
			{
				exts[i] = ((FilterItem)lbFilter.CheckedItems[i]).ext;
			}
			return exts;
		}

		private PlaylistWriter determineOutputParser() 
		{
			// -1 means no writer is selected; callers then show a warning instead of saving.
			if (this.cmbOutput.SelectedIndex == -1) 
			{
				return null;
			} 
			return (PlaylistWriter)cmbOutput.SelectedItem;
		}


		/// <summary>
		/// Used by both modes. It sets input and loadedEntries as side effects and returns whether
		/// entries were loaded. In batch mode it runs on the window's thread through convertNode's
		/// delegate.
		/// </summary>
		private bool readFile(string file) 
		{
			input = determineInputParser(file);
			if (input == null) 
			{
				this.loadedEntries = null;
				return false;
			}

			sbProcessFeedback.Icon = icoLoading;
			sbMsg.Text = "Loading " + file;
			// The reader signals failure with null, and the message and return value below depend
			// on that.
			this.loadedEntries = input.loadEntriesFrom(file);
			sbMsg.Text = file + (this.loadedEntries != null ? " loaded successfully" : " cannot be loaded");
			sbProcessFeedback.Icon = icoReady;
			return (this.loadedEntries != null);
		}


		private void loadFile() 
		{
			if (this.batchConvertInProcess) 
			{
				// processAwareMessage suspends the worker while this box is open.
				this.processAwareMessage("Please wait until batch conversion completes or\ncancel it by pressing Cancel on Batch Convert page.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (ofd.ShowDialog() != DialogResult.OK) 
			{
				return;
			}
			// The name is shown even when loading fails; prepareToSaveFile later derives the
			// target name from this text.
			eFile.Text = ofd.FileName;
			if (!this.readFile(ofd.FileName)) 
			{
				return;
			}
			eResults.BeginUpdate();
			eResults.Items.Clear();
			// Each entry takes three list lines: its path, then its tab-indented title, then its
			// tab-indented length.
			foreach (PlaylistEntry e in this.loadedEntries.getEntries()) 
			{
				eResults.Items.Add(e.path.ToString());
				eResults.Items.Add("\t" + e.title);
				eResults.Items.Add("\t" + e.length);
			}
			eResults.EndUpdate();
			
			// Saving is offered only after a successful load, because prepareToSaveFile needs
			// loadedEntries.
			tbSave.Enabled = true;
			miSave.Enabled = true;
			cmdWrite.Enabled = true;
		}


		private void prepareToSaveFile() 
		{
			if (this.batchConvertInProcess) 
			{
				this.processAwareMessage("Please wait for the completion of the current batch conversion\nprocess before starting a new operation\n\nNote: You can cancel the current batch conversion process\nby pressing Cancel on Batch Convert page.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (this.loadedEntries == null) 
			{
				MessageBox.Show("No playlist loaded", "No Playlist Loaded", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.output = this.determineOutputParser();
			if (this.output == null) 
			{
				MessageBox.Show("Please select an output type to save the file in.", "No Output Format Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// This keeps everything before the last dot and replaces the old extension text in the
			// remaining ".ext" with the writer's extension. For example, "C:\lists\party.m3u" with
			// a "b4s" writer gives "C:\lists\party" + ".b4s".
			string o = this.eFile.Text.Substring(0, eFile.Text.LastIndexOf("."))+
				eFile.Text.Substring(this.eFile.Text.LastIndexOf(".")).Replace(this.eFile.Text.Substring(this.eFile.Text.LastIndexOf(".")+1), this.output.getExtension());
			// With overwrite off and an existing target, only Yes leads on, to a save dialog for
			// another name; No and Cancel end the save.
			if (System.IO.File.Exists(o) && !this.chkOverwrite.Checked) 
			{
				DialogResult dr = MessageBox.Show("Target file ( " + o + ") exists and\n you selected not to overwrite existing files.\n\nDo you want to save the converted file under another name?", "Target File Exists", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
				if (dr != DialogResult.Yes) 
				{
					return;
				}
				sfd.Filter = this.output.ToString() + " (*." + this.output.getExtension() + ")|*." + this.output.getExtension() + 
					"|All files (*.*)|*.*";
				sfd.FilterIndex = 0;
				if (this.sfd.ShowDialog() != DialogResult.OK) 
				{
					return;
				}
				o = sfd.FileName;
			}
			// overwrite is passed as true because the user has already agreed, either through the
			// checkbox or by choosing a name.
			saveFile(o, true, false);
		}


		private void saveFile(string saveAs) 
		{
			saveFile(saveAs, false, false);
		}

		/// <summary>
		/// trailingAdded means saveAs ends in one extra character (the batch "~"), which is cut off
		/// in messages. For example, "a.b4s~" is reported as "a.b4s".
		/// </summary>
		private void saveFile(string saveAs, bool overwrite, bool trailingAdded) 
		{
			sbProcessFeedback.Icon = icoSaving;
			sbMsg.Text = "Saving " + saveAs + " (overwrite: " + overwrite + ")";
			// The writer receives whatever the last readFile loaded, so a read must come before
			// every save.
			output.setEntries(this.loadedEntries);
			if (!output.saveEntriesTo(saveAs, overwrite)) 
			{
				// During a batch, a failure is logged as an error and no dialog is shown, so the
				// run continues without waiting for the user.
				if (this.batchConvertInProcess) 
				{
					this.logEvent("ERROR: Couldn't write '" + (trailingAdded?saveAs.Substring(0, saveAs.Length -1) + "'":saveAs + "'"), false);
					this.sbMsg.Text = (trailingAdded?saveAs.Substring(0, saveAs.Length -1):saveAs) + " cannot be saved";
					return;
				}
				sbMsg.Text =  "File cannot be saved";
				sbProcessFeedback.Icon = icoReady;
				MessageBox.Show("File cannot be saved. Please check for file attributes, permissions\nand available space. Also try save the file under another name.", "Save failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			sbMsg.Text = (trailingAdded?saveAs.Substring(0, saveAs.Length -1):saveAs) + " saved successfully";
			// During a batch the status icon is left unchanged; onConversionOver sets the final
			// one.
			if (!this.batchConvertInProcess) 
			{
				sbProcessFeedback.Icon = icoReady;
			}

		}


		private void selectFolder() 
		{
			if (this.fbd.ShowDialog() != DialogResult.OK) 
			{
				return;
			}

			string folder = this.fbd.SelectedPath;
			// The root node's text is the full folder path. convertNode relies on this when it
			// rebuilds file paths from FullPath.
			TreeNode n = new TreeNode(folder);
			n.Checked = true;
			this.tvToConvert.Nodes.Add(n);
			// A folder with no matching files anywhere below it is removed again, and selection
			// moves to the first remaining root.
			if (this.addDirectory(folder, n) == 0) 
			{
					this.tvToConvert.Nodes.Remove(n);
				if (this.tvToConvert.Nodes.Count > 0) 
				{
					this.tvToConvert.SelectedNode = this.tvToConvert.Nodes[0];
				}
			} 
			else 
			{
				n.Expand();
				tvToConvert.SelectedNode = n;
			}
			// Start is enabled only when at least one filter and at least one tree node are
			// checked; cmdRemove, AfterCheck and ItemCheck repeat this rule.
			this.cmdStartBatch.Enabled = this.lbFilter.CheckedIndices.Count > 0 && this.thereIsCheckedNode(tvToConvert);
		}

		/// <summary>
		/// Depth first: subfolders are added and scanned before the folder's own files, and each
		/// subfolder that yields zero files is pruned. It returns the total below folder. For
		/// example, subfolder A has 2 matches, subfolder B has 0 and the folder itself has 1, so B
		/// is removed and the result is 3.
		/// </summary>
		private int addDirectory(string folder, TreeNode parent) 
		{
			int filesFound = 0;
			string[] subDirs;
			try
			{
				subDirs = System.IO.Directory.GetDirectories(folder);
			}
			catch (UnauthorizedAccessException)
			{
				// A folder that may not be read holds no files to convert.
				return 0;
			}
			TreeNode n;
			int subResults;
			string dirName;
			for (int i = 0; i < subDirs.Length; i++) 
			{
				// Only the last path segment is stored. Joining the segments under the root path
				// through FullPath gives the full path back.
				dirName = subDirs[i].Substring(subDirs[i].LastIndexOf(Path.DirectorySeparatorChar) + 1);
				n = new TreeNode(dirName);
				n.Checked = true;
				parent.Nodes.Add(n);
				subResults = this.addDirectory(subDirs[i], n);
				if (subResults == 0) 
				{
					parent.Nodes.Remove(n);
				}
				filesFound += subResults;
			}
			string[] filters = this.determineInputFilters();
			string[] files;
			for (int j = 0; j < filters.Length; j++) 
			{
				// Files are matched once for each checked pattern, in filter order.
				files = System.IO.Directory.GetFiles(folder, filters[j]);
				for (int i = 0; i < files.Length; i++) 
				{
					n = new TreeNode(files[i].Substring(files[i].LastIndexOf(Path.DirectorySeparatorChar) + 1));
					n.Checked = true;
					parent.Nodes.Add(n);
					filesFound++;
				}
			}
			return filesFound;
		}

		/// <summary>
		/// Copies a node's check state to all its descendants, so toggling a folder includes or
		/// excludes everything under it.
		/// </summary>
		private void switchNodes(TreeNode node) 
		{
			foreach (TreeNode n in node.Nodes) 
			{
				n.Checked = node.Checked;
				if (n.Nodes.Count > 0) 
				{
					this.switchNodes(n);
				}
			}
		}

		/// <summary>
		/// True when the node or any descendant is checked. The non-short-circuit | still visits
		/// the whole subtree.
		/// </summary>
		private bool thereIsCheckedNode(TreeNode node) 
		{
			if (node.Checked) 
			{
				return true;
			}
			bool r = false;
			foreach (TreeNode n in node.Nodes) 
			{
				r = r | thereIsCheckedNode(n);
			}
			return r;
		}

		private bool thereIsCheckedNode(TreeView tv) 
		{
			bool r = false;
			foreach (TreeNode n in tv.Nodes) 
			{
				r = r | thereIsCheckedNode(n);
			}
			return r;
		}

		/// <summary>
		/// Only checked leaves are counted, because addDirectory removes empty folders and every
		/// remaining leaf is a file. The count is the progress bar maximum.
		/// </summary>
		private void getItemsTotal(TreeNode node) 
		{
			// Only a leaf's own check counts, the same rule convertNode uses; switchNodes keeps
			// descendants in step with a folder the user toggles.
			if (node.Nodes.Count > 0) 
			{
				foreach (TreeNode n in node.Nodes) 
				{
					this.getItemsTotal(n);
				}
			} 
			else if (node.Checked)
			{
				itemsTotal++;
			}
		}

		/// <summary>
		/// Runs on the worker thread and walks the tree recursively. A checked leaf is converted on
		/// the window's thread. An unchecked leaf falls into the else branch, where recursion over
		/// its zero children does nothing.
		/// </summary>
		private void convertNode(TreeNode node) 
		{
			string path, pathOut;
			bool convert;
			foreach (TreeNode n in node.Nodes) 
			{
				if (n.Nodes.Count == 0 && n.Checked) 
				{
					// Each file is converted on the window's thread, the only one that may change its
					// controls. A file still queued there when the run is cancelled is skipped.
					MethodInvoker convertFile = delegate
					{
						if (!this.batchConvertInProcess)
						{
							return;
						}
						// FullPath joins the root's folder path and the node names with the tree's
						// separator, which is a backslash by default, giving the file's path on
						// disk.
						path = n.FullPath;
						// The extension is swapped the same way as in prepareToSaveFile. For
						// example, "...\x.m3u" with a "b4s" writer gives "...\x.b4s".
						pathOut = path.Substring(0, path.LastIndexOf(".")) + path.Substring(path.LastIndexOf(".")).Replace(path.Substring(path.LastIndexOf(".")+1), output.getExtension());
						// With overwrite on, the file is converted unless the target exists and is
						// read-only. With overwrite off, it is converted only when the target does
						// not exist yet.
						convert = this.chkOverwrite.Checked;
						if (convert)
						{
							if (System.IO.File.Exists(pathOut)) 
							{
								// we have to check if the file can be overwriten
								convert = !((System.IO.File.GetAttributes(pathOut) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly);
							}				
						}
						else 
						{
							convert = !(System.IO.File.Exists(pathOut));
						}
						if (convert) 
						{
							// A failed read logs nothing here, but the file is still counted as
							// processed below and not as converted.
							if (this.readFile(path))
							{
								// The new content goes to "target~" first and is then copied over
								// the target. An existing target is therefore replaced only from a
								// fully written file.
								this.saveFile(pathOut + "~", true, true);
								// This marks the time in which the temporary file exists, for
								// onAbortProcess.
								currentPath = pathOut;
								atomicOpRunning = true;
								try
								{
									System.IO.File.Copy(pathOut + "~", pathOut, true);
									this.actuallyConverted++;
								}
								catch (Exception ex)
								{
									this.logEvent("ERROR: Error saving '" + pathOut + "' [Error message: " + ex.Message + "]", false);
								}
								atomicOpRunning = false;
								// The temporary file is deleted whether the copy succeeded or not.
								System.IO.File.Delete(pathOut + "~");
								currentPath = "";
							}
						}
						else 
						{
							this.logEvent("WARNING: Since output file '" + pathOut + "' exists and cannot be overwritten, '" + path + "' has not been loaded and parsed. Conversion of this playlist has been ignored"
								, false);
						}
						pbCompleted.Value = ++processed;
						// "p1" formats the fraction as a percentage with one decimal in the
						// current culture. For example, 3 of 8 gives 0.375, shown as 37.5 percent.
						txtPercentCompleted.Text = ((float)processed / itemsTotal).ToString("p1") + " completed";
					};
					if (this.InvokeRequired)
					{
						// Invoke blocks the worker until the delegate has finished, so files are
						// converted one at a time in tree order.
						this.Invoke(convertFile);
					}
					else
					{
						convertFile();
					}
				} 
				else 
				{
					this.convertNode(n);
				}
			}

		}

		/// <summary>
		/// Runs on the window's thread. It locks every control that could change the tree, the
		/// filters, the writer or the single-file state, then starts the worker.
		/// </summary>
		private void batchConvert() 
		{
			// The flag is set before the window is minimized, so the Resize handler sees a running
			// batch and starts the tray animation.
			batchConvertInProcess = true;
			cmdCancel.Enabled = true;
			cmdCancel.Visible = true;
			tmAbort.Enabled = true;
			tmAbortExit.Enabled = true;
			tmExit.Enabled = false;
			tvToConvert.Enabled = false;
			lbFilter.Enabled = false;
			cmdSelectFolder.Enabled = false;
			cmdRemove.Enabled = false;
			chkOverwrite.Enabled = false;
			cmbOutput.Enabled = false;
			cmdEmptyLog.Enabled = false;
			cmdBrowse.Enabled = false;
			cmdWrite.Enabled = false;
			this.miOpen.Enabled = false;
			this.miSave.Enabled = false;
			this.miBatch.Enabled = false;
			this.tbOpen.Enabled = false;
			this.tbSave.Enabled = false;
			this.tbBatch.Enabled = false;
			// The file name is cleared because the batch replaces loadedEntries, so the name would
			// no longer match the entries.
			eFile.Text = "";
			
			if (this.autoMinimize) 
			{
				this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			}

			// Counters are reset before the worker starts because convertNode increments them while
			// the worker runs.
			processed = 0;
			itemsTotal = 0;
			actuallyConverted = 0;
			sbMsg.Text = "Calculating number of files to convert...";
			foreach (TreeNode t in tvToConvert.Nodes) 
			{
				this.getItemsTotal(t);
			}
			this.pbCompleted.Minimum = 0;
			// The progress maximum is the number of checked leaves; convertNode raises Value by
			// one for each file it handles.
			this.pbCompleted.Maximum = itemsTotal;
			this.pbCompleted.Value = 0;
			this.txtPercentCompleted.Text = "0 % completed";
			this.txtPercentCompleted.Visible = true;
			this.cancelProcess = false;
			this.atomicOpRunning = false;
			this.warningPending = false;
			this.logEvent("Processing " + itemsTotal + " files...");
			// The worker only walks the tree; the conversion itself is marshalled back through
			// Invoke in convertNode.
			this.converterProcess = new System.Threading.Thread(new System.Threading.ThreadStart(this.doBatchConvert));
			converterProcess.Start();
			// The timer is started after the worker, and its tick detects when the thread has
			// stopped.
			this.clock4BatchProcess.Enabled = true;
		}

		/// <summary>
		/// Body of the worker thread. When it returns, the thread reaches the Stopped state that
		/// clock4BatchProcess_Tick polls for.
		/// </summary>
		private void doBatchConvert() 
		{
			foreach (TreeNode t in tvToConvert.Nodes) 
			{
				this.convertNode(t);
			}
		}


		/// <summary>
		/// Called from OK after a finished or cancelled run. It empties the tree and restores the
		/// idle layout of the batch page and the file commands.
		/// </summary>
		private void processResultsAcknowledged()
		{
			this.tvToConvert.Enabled = true;
			tvToConvert.BeginUpdate();
			// Removing nodes during a foreach breaks the enumeration. The catch leaves the
			// foreach, and the outer while starts again until the tree is empty.
			while (tvToConvert.Nodes.Count > 0) 
			{
				foreach (TreeNode t in tvToConvert.Nodes) 
				{
					try
					{
						tvToConvert.Nodes.Remove(t);
					}
					catch
					{
						break;
					}
				}
			}
			tvToConvert.EndUpdate();
			cmdOK.Visible = false;
			this.cmdOK.Enabled = false;
			this.cmdCancel.Visible = true;
			this.cmdCancel.Enabled = false;
			this.txtPercentCompleted.Visible = false;
			this.pbCompleted.Value = this.pbCompleted.Minimum;
			this.lbFilter.Enabled = true;
			cmdSelectFolder.Enabled = true;
			cmdRemove.Enabled = false;
			chkOverwrite.Enabled = true;
			cmbOutput.Enabled = true;
			cmdEmptyLog.Enabled = true;
			cmdBrowse.Enabled = true;
			// Saving stays off because loadedEntries now holds the last batch file, not the file
			// named in eFile.
			cmdWrite.Enabled = false;
			this.miOpen.Enabled = true;
			this.miSave.Enabled = false;
			this.miBatch.Enabled = true;
			this.tbOpen.Enabled = true;
			this.tbSave.Enabled = false;
			this.tbBatch.Enabled = true;			
		}


		/// <summary>
		/// Ends a cancelled run on the shared path of onConversionOver; the cancelProcess flag set
		/// before keeps the percentage text unchanged.
		/// </summary>
		private void indicateCancellation() 
		{
			this.logEvent("Process cancelled by user");
			this.sbMsg.Text = "Process cancelled";
			onConversionOver();
		}

		private void logEvent(string message) 
		{
			this.logEvent(message, true);
		}
		/// <summary>
		/// justInfo false marks a warning or error: the tray animation switches to the message
		/// phases, and warningPending makes the final tray icon the message icon.
		/// </summary>
		private void logEvent(string message, bool justInfo) 
		{
			eLog.Items.Add(message);
			
			if (!justInfo) 
			{
				this.icoProcessing1 = this.icoProcMsgPhase1;
				this.icoProcessing2 = this.icoProcMsgPhase2;
				this.warningPending = true;
			}
		}

		/// <summary>
		/// Shared end of a run, reached from the timer tick on normal finish and from
		/// indicateCancellation on abort. Batch controls stay locked until OK calls
		/// processResultsAcknowledged.
		/// </summary>
		private void onConversionOver() 
		{
			if (!this.cancelProcess) 
			{
				txtPercentCompleted.Text = "100 % completed";
			}
			// The flag is cleared here, so the next run starts from a clean state.
			this.cancelProcess = false;
			this.cmdCancel.Enabled = false;
			this.cmdCancel.Visible = false;
			cmdStartBatch.Enabled = false;
			tvToConvert.Enabled = false;
			lbFilter.Enabled = false;
			cmdSelectFolder.Enabled = false;
			cmdRemove.Enabled = false;
			chkOverwrite.Enabled = false;
			cmbOutput.Enabled = false;
			cmdEmptyLog.Enabled = false;
			this.cmdOK.Visible = true;
			this.cmdOK.Enabled = true;
			this.cmdSaveLog.Enabled = true;
			// Once this is cleared, loadFile, prepareToSaveFile, processAwareMessage and onExitApp
			// no longer treat a run as active.
			batchConvertInProcess = false;
			this.clock4Tray.Enabled = false;

			// With tray mode on, the tray icon shows the outcome. Without it, the window is
			// restored if auto-minimize had hidden it.
			if (this.goToTray)
			{
				tray.Icon = warningPending?icoMessage:icoIdle;
			}
			else
			{
				if (this.autoMinimize) 
				{
					WindowState = System.Windows.Forms.FormWindowState.Normal;
				}
				ShowInTaskbar = true;
				tray.Visible = false;
			}
			tmAbort.Enabled = false;
			tmAbortExit.Enabled = false;
			tmExit.Enabled = true;
			sbMsg.Text = "Ready";
			sbProcessFeedback.Icon = icoIdle;
		}

		private void onAbortProcess() 
		{
			// The timer is stopped first, so its tick does not read converterProcess after it is
			// set to null below.
			clock4BatchProcess.Enabled = false;
			this.cancelProcess = true;
			// Thread.Abort raises ThreadAbortException in the worker.
			this.converterProcess.Abort();
			// A non-empty currentPath with the flag set means a "~" file may be left on disk; it
			// is deleted and the target is reported as unsaved.
			if (atomicOpRunning && (this.currentPath.Length > 0))
			{
				try
				{
					this.logEvent("WARNING: Abort requested, '" + this.currentPath + "' has not been saved.", false);
					System.IO.File.Delete(this.currentPath + "~");
				}
				catch
				{
					this.logEvent("WARNING: Couldn't remove temporary file '" + this.currentPath + "~', please manually remove it.", false);
				}
			}
			this.converterProcess = null;
			indicateCancellation();
		}

		private void onOpenFile() 
		{
			tabHost.SelectedTab = tpSingleFile;
			this.cmdBrowse.Focus();
			this.loadFile();
		}

		private void onSaveFile() 
		{
			tabHost.SelectedTab = tpSingleFile;
			this.cmdWrite.Focus();
			this.prepareToSaveFile();
		}

		private void onBatchProcess() 
		{
			tabHost.SelectedTab = tpBatch;
			this.tpBatch.Focus();
			this.selectFolder();
		}

		/// <summary>
		/// Shows the box only while a batch runs and returns None otherwise. The worker is
		/// suspended while the box is open and resumed afterwards if the run is still marked
		/// active.
		/// </summary>
		private DialogResult processAwareMessage(string message, MessageBoxButtons buttons, MessageBoxIcon icon) 
		{
			if (this.batchConvertInProcess) 
			{
				this.converterProcess.Suspend();
			}
			else 
			{
				return DialogResult.None;
			}
			DialogResult r = MessageBox.Show(message, "Conversion in Progress", buttons, icon);
			if (this.batchConvertInProcess)
			{
				this.converterProcess.Resume();
			}
			return r;
		}

		/// <summary>
		/// Returns false when the user declines to abort a running batch; the Closing handler uses
		/// this to cancel the close. Otherwise it saves the options and ends the application.
		/// </summary>
		private bool onExitApp()
		{		
			if (this.batchConvertInProcess) 
			{
				DialogResult r = this.processAwareMessage("A batch conversion is currently under execution.\nDo you want to abort that conversion process and exit veeXChange?\n\nNote: Clicking Yes exits the application without enabling you to view\nthe log of the executed parts of the process.", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (r == DialogResult.Yes) 
				{
					// onAbortProcess ends the run through onConversionOver, so the settings below
					// are saved with the batch already stopped.
					this.onAbortProcess();
				}
				else 
				{
					return false;
				}
			}

			this.regRoot.SetValue("MRU", fbd.SelectedPath);
			this.regRoot.SetValue("Go to Tray", this.goToTray?"Yes":"No");
			this.regRoot.SetValue("Auto Minimize", this.autoMinimize?"Yes":"No");
			// Mono's Application.Exit raises Closing again, which would call this method back.
			this.Closing -= new System.ComponentModel.CancelEventHandler(this.veeXChangeCenter_Closing);
			Application.Exit();
			return true;
		}


		private void onOpenHelp() 
		{
			// The help file name is relative, so it is looked up from the current directory.
			System.Windows.Forms.Help.ShowHelp(this, "veeXChange Help.chm");
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(veeXChangeCenter));
			this.ofd = new System.Windows.Forms.OpenFileDialog();
			this.statusbar = new System.Windows.Forms.StatusBar();
			this.sbMsg = new System.Windows.Forms.StatusBarPanel();
			this.sbProcessFeedback = new System.Windows.Forms.StatusBarPanel();
			this.uiImages24 = new System.Windows.Forms.ImageList(this.components);
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miOpen = new System.Windows.Forms.MenuItem();
			this.miSave = new System.Windows.Forms.MenuItem();
			this.miBatch = new System.Windows.Forms.MenuItem();
			this.miFileSep = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.miOptions = new System.Windows.Forms.MenuItem();
			this.miSysTray = new System.Windows.Forms.MenuItem();
			this.miAutoMinimize = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.miTOC = new System.Windows.Forms.MenuItem();
			this.miAbout = new System.Windows.Forms.MenuItem();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.tbNullSep = new System.Windows.Forms.ToolBarButton();
			this.tbNullSep2 = new System.Windows.Forms.ToolBarButton();
			this.tbOpen = new System.Windows.Forms.ToolBarButton();
			this.tbSave = new System.Windows.Forms.ToolBarButton();
			this.tbBatch = new System.Windows.Forms.ToolBarButton();
			this.tbSepFile = new System.Windows.Forms.ToolBarButton();
			this.tbSizer = new System.Windows.Forms.ToolBarButton();
			this.tbSepOptions = new System.Windows.Forms.ToolBarButton();
			this.tbHelp = new System.Windows.Forms.ToolBarButton();
			this.tabHost = new System.Windows.Forms.TabControl();
			this.tpBatch = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.cmdSaveLog = new System.Windows.Forms.Button();
			this.uiImages16 = new System.Windows.Forms.ImageList(this.components);
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdEmptyLog = new System.Windows.Forms.Button();
			this.txtFilesToConvert = new System.Windows.Forms.Label();
			this.txtFilter = new System.Windows.Forms.Label();
			this.lbFilter = new System.Windows.Forms.CheckedListBox();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.tvToConvert = new System.Windows.Forms.TreeView();
			this.txtPercentCompleted = new System.Windows.Forms.Label();
			this.txtLog = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdStartBatch = new System.Windows.Forms.Button();
			this.panel5 = new System.Windows.Forms.Panel();
			this.eLog = new System.Windows.Forms.ListBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.cmdSelectFolder = new System.Windows.Forms.Button();
			this.pbCompleted = new System.Windows.Forms.ProgressBar();
			this.tpSingleFile = new System.Windows.Forms.TabPage();
			this.paneMain = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtConvertAndSave = new System.Windows.Forms.Label();
			this.txtPlaylistContent = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdWrite = new System.Windows.Forms.Button();
			this.eResults = new System.Windows.Forms.ListBox();
			this.cmdBrowse = new System.Windows.Forms.Button();
			this.txtToParse = new System.Windows.Forms.Label();
			this.eFile = new System.Windows.Forms.TextBox();
			this.fbd = new System.Windows.Forms.FolderBrowserDialog();
			this.panel6 = new System.Windows.Forms.Panel();
			this.hint = new System.Windows.Forms.ToolTip(this.components);
			this.cmbOutput = new System.Windows.Forms.ComboBox();
			this.lblOutput = new System.Windows.Forms.Label();
			this.chkOverwrite = new System.Windows.Forms.CheckBox();
			this.sfd = new System.Windows.Forms.SaveFileDialog();
			this.tray = new System.Windows.Forms.NotifyIcon(this.components);
			this.cmTray = new System.Windows.Forms.ContextMenu();
			this.tmRestore = new System.Windows.Forms.MenuItem();
			this.tmSep1 = new System.Windows.Forms.MenuItem();
			this.tmAbort = new System.Windows.Forms.MenuItem();
			this.tmAbortExit = new System.Windows.Forms.MenuItem();
			this.tmSep2 = new System.Windows.Forms.MenuItem();
			this.tmAbout = new System.Windows.Forms.MenuItem();
			this.tmExit = new System.Windows.Forms.MenuItem();
			this.iconCache = new System.Windows.Forms.StatusBar();
			this.sbicNull = new System.Windows.Forms.StatusBarPanel();
			this.cachedLoadingIcon = new System.Windows.Forms.StatusBarPanel();
			this.cachedSavingIcon = new System.Windows.Forms.StatusBarPanel();
			this.cachedReadyIcon = new System.Windows.Forms.StatusBarPanel();
			this.cachedIdleIcon = new System.Windows.Forms.StatusBarPanel();
			this.cachedProc1Icon = new System.Windows.Forms.StatusBarPanel();
			this.cachedProc2Icon = new System.Windows.Forms.StatusBarPanel();
			this.cachedMsgIcon = new System.Windows.Forms.StatusBarPanel();
			this.cachedProcMsg1Icon = new System.Windows.Forms.StatusBarPanel();
			this.cachedProcMsg2Icon = new System.Windows.Forms.StatusBarPanel();
			this.clock4Tray = new System.Windows.Forms.Timer(this.components);
			this.saveLogDialog = new System.Windows.Forms.SaveFileDialog();
			this.clock4BatchProcess = new System.Windows.Forms.Timer(this.components);
			this.panel7 = new System.Windows.Forms.Panel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.sbMsg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbProcessFeedback)).BeginInit();
			this.tabHost.SuspendLayout();
			this.tpBatch.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tpSingleFile.SuspendLayout();
			this.paneMain.SuspendLayout();
			this.panel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sbicNull)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedLoadingIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedSavingIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedReadyIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedIdleIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedProc1Icon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedProc2Icon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedMsgIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedProcMsg1Icon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedProcMsg2Icon)).BeginInit();
			this.SuspendLayout();
			// 
			// ofd
			// 
			this.ofd.Filter = "XML files|*.xml|B4S playlist files|*.b4s|All files|*.*";
			this.ofd.FilterIndex = 2;
			this.ofd.Title = "Select a File to Load and Convert";
			// 
			// statusbar
			// 
			this.statusbar.Location = new System.Drawing.Point(0, 431);
			this.statusbar.Name = "statusbar";
			this.statusbar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.sbMsg,
																						  this.sbProcessFeedback});
			this.statusbar.ShowPanels = true;
			this.statusbar.Size = new System.Drawing.Size(528, 24);
			this.statusbar.TabIndex = 9;
			this.statusbar.Text = "veeXChange";
			// 
			// sbMsg
			// 
			this.sbMsg.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbMsg.Text = "veeXChange";
			this.sbMsg.ToolTipText = "veeXChange\'s last status message";
			this.sbMsg.Width = 480;
			// 
			// sbProcessFeedback
			// 
			this.sbProcessFeedback.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.sbProcessFeedback.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.sbProcessFeedback.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.sbProcessFeedback.Icon = ((System.Drawing.Icon)(resources.GetObject("sbProcessFeedback.Icon")));
			this.sbProcessFeedback.MinWidth = 32;
			this.sbProcessFeedback.ToolTipText = "Current processing";
			this.sbProcessFeedback.Width = 32;
			// 
			// uiImages24
			// 
			this.uiImages24.ImageSize = new System.Drawing.Size(24, 24);
			this.uiImages24.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("uiImages24.ImageStream")));
			this.uiImages24.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miFile,
																					 this.miOptions,
																					 this.miHelp});
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miOpen,
																				   this.miSave,
																				   this.miBatch,
																				   this.miFileSep,
																				   this.miExit});
			this.miFile.Text = "&File";
			// 
			// miOpen
			// 
			this.miOpen.Index = 0;
			this.miOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.miOpen.Text = "&Open Playlist";
			this.miOpen.Click += new System.EventHandler(this.miOpen_Click);
			// 
			// miSave
			// 
			this.miSave.Enabled = false;
			this.miSave.Index = 1;
			this.miSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.miSave.Text = "&Save Playlist";
			this.miSave.Click += new System.EventHandler(this.miSave_Click);
			// 
			// miBatch
			// 
			this.miBatch.Index = 2;
			this.miBatch.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			this.miBatch.Text = "&Batch Process...";
			this.miBatch.Click += new System.EventHandler(this.miBatch_Click);
			// 
			// miFileSep
			// 
			this.miFileSep.Index = 3;
			this.miFileSep.Text = "-";
			// 
			// miExit
			// 
			this.miExit.Index = 4;
			this.miExit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.miExit.Text = "E&xit veeXChange";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// miOptions
			// 
			this.miOptions.Index = 1;
			this.miOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miSysTray,
																					  this.miAutoMinimize});
			this.miOptions.Text = "&Options";
			// 
			// miSysTray
			// 
			this.miSysTray.Checked = true;
			this.miSysTray.Index = 0;
			this.miSysTray.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
			this.miSysTray.Text = "Go to System &Tray on Minimize";
			this.miSysTray.Click += new System.EventHandler(this.miSysTray_Click);
			// 
			// miAutoMinimize
			// 
			this.miAutoMinimize.Index = 1;
			this.miAutoMinimize.Text = "Minimize &Automatically When Starting Batch Process";
			this.miAutoMinimize.Click += new System.EventHandler(this.miAutoMinimize_Click);
			// 
			// miHelp
			// 
			this.miHelp.Index = 2;
			this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miTOC,
																				   this.miAbout});
			this.miHelp.Text = "&Help";
			// 
			// miTOC
			// 
			this.miTOC.Index = 0;
			this.miTOC.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.miTOC.Text = "&Help Contents";
			this.miTOC.Click += new System.EventHandler(this.miTOC_Click);
			// 
			// miAbout
			// 
			this.miAbout.Index = 1;
			this.miAbout.Text = "&About";
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.AutoSize = false;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.tbNullSep,
																					   this.tbNullSep2,
																					   this.tbOpen,
																					   this.tbSave,
																					   this.tbBatch,
																					   this.tbSepFile,
																					   this.tbSizer,
																					   this.tbSepOptions,
																					   this.tbHelp});
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.uiImages24;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(528, 32);
			this.toolBar.TabIndex = 0;
			this.toolBar.Wrappable = false;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// tbNullSep
			// 
			this.tbNullSep.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbNullSep2
			// 
			this.tbNullSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbOpen
			// 
			this.tbOpen.ImageIndex = 0;
			this.tbOpen.ToolTipText = "Open a file to convert";
			// 
			// tbSave
			// 
			this.tbSave.Enabled = false;
			this.tbSave.ImageIndex = 1;
			this.tbSave.ToolTipText = "Save currently opened file in the specified format.";
			// 
			// tbBatch
			// 
			this.tbBatch.ImageIndex = 2;
			this.tbBatch.ToolTipText = "Prepare for batch conversion.";
			// 
			// tbSepFile
			// 
			this.tbSepFile.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbSizer
			// 
			this.tbSizer.Text = "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx";
			// 
			// tbSepOptions
			// 
			this.tbSepOptions.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbHelp
			// 
			this.tbHelp.ImageIndex = 4;
			this.tbHelp.ToolTipText = "Get Help";
			// 
			// tabHost
			// 
			this.tabHost.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabHost.Controls.Add(this.tpBatch);
			this.tabHost.Controls.Add(this.tpSingleFile);
			this.tabHost.HotTrack = true;
			this.tabHost.ImageList = this.uiImages16;
			this.tabHost.Location = new System.Drawing.Point(8, 8);
			this.tabHost.Name = "tabHost";
			this.tabHost.SelectedIndex = 0;
			this.tabHost.ShowToolTips = true;
			this.tabHost.Size = new System.Drawing.Size(484, 352);
			this.tabHost.TabIndex = 0;
			// 
			// tpBatch
			// 
			this.tpBatch.Controls.Add(this.panel3);
			this.tpBatch.ImageIndex = 2;
			this.tpBatch.Location = new System.Drawing.Point(4, 23);
			this.tpBatch.Name = "tpBatch";
			this.tpBatch.Size = new System.Drawing.Size(476, 325);
			this.tpBatch.TabIndex = 1;
			this.tpBatch.Text = "Batch Convert";
			this.tpBatch.ToolTipText = "Convert multiple files (i.e. contents of a folder and all of its subfolders) in o" +
				"ne step";
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.Controls.Add(this.cmdSaveLog);
			this.panel3.Controls.Add(this.cmdOK);
			this.panel3.Controls.Add(this.cmdEmptyLog);
			this.panel3.Controls.Add(this.txtFilesToConvert);
			this.panel3.Controls.Add(this.txtFilter);
			this.panel3.Controls.Add(this.lbFilter);
			this.panel3.Controls.Add(this.cmdRemove);
			this.panel3.Controls.Add(this.tvToConvert);
			this.panel3.Controls.Add(this.txtPercentCompleted);
			this.panel3.Controls.Add(this.txtLog);
			this.panel3.Controls.Add(this.cmdCancel);
			this.panel3.Controls.Add(this.cmdStartBatch);
			this.panel3.Controls.Add(this.panel5);
			this.panel3.Controls.Add(this.eLog);
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Controls.Add(this.label6);
			this.panel3.Controls.Add(this.cmdSelectFolder);
			this.panel3.Controls.Add(this.pbCompleted);
			this.panel3.Location = new System.Drawing.Point(8, 8);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(460, 312);
			this.panel3.TabIndex = 0;
			// 
			// cmdSaveLog
			// 
			this.cmdSaveLog.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdSaveLog.Enabled = false;
			this.cmdSaveLog.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdSaveLog.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdSaveLog.ImageIndex = 1;
			this.cmdSaveLog.ImageList = this.uiImages16;
			this.cmdSaveLog.Location = new System.Drawing.Point(404, 120);
			this.cmdSaveLog.Name = "cmdSaveLog";
			this.cmdSaveLog.Size = new System.Drawing.Size(22, 22);
			this.cmdSaveLog.TabIndex = 7;
			this.cmdSaveLog.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.hint.SetToolTip(this.cmdSaveLog, "Save Log");
			this.cmdSaveLog.Click += new System.EventHandler(this.cmdSaveLog_Click);
			// 
			// uiImages16
			// 
			this.uiImages16.ImageSize = new System.Drawing.Size(16, 16);
			this.uiImages16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("uiImages16.ImageStream")));
			this.uiImages16.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOK.Enabled = false;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdOK.ImageIndex = 8;
			this.cmdOK.ImageList = this.uiImages16;
			this.cmdOK.Location = new System.Drawing.Point(348, 40);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(104, 23);
			this.cmdOK.TabIndex = 6;
			this.cmdOK.Text = "O&K";
			this.hint.SetToolTip(this.cmdOK, "Click to indicate that you have reviewed the result of the process");
			this.cmdOK.Visible = false;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdEmptyLog
			// 
			this.cmdEmptyLog.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdEmptyLog.Enabled = false;
			this.cmdEmptyLog.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdEmptyLog.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdEmptyLog.ImageIndex = 9;
			this.cmdEmptyLog.ImageList = this.uiImages16;
			this.cmdEmptyLog.Location = new System.Drawing.Point(430, 120);
			this.cmdEmptyLog.Name = "cmdEmptyLog";
			this.cmdEmptyLog.Size = new System.Drawing.Size(22, 22);
			this.cmdEmptyLog.TabIndex = 8;
			this.cmdEmptyLog.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.hint.SetToolTip(this.cmdEmptyLog, "Clear Log");
			this.cmdEmptyLog.Click += new System.EventHandler(this.cmdEmptyLog_Click);
			// 
			// txtFilesToConvert
			// 
			this.txtFilesToConvert.Location = new System.Drawing.Point(8, 124);
			this.txtFilesToConvert.Name = "txtFilesToConvert";
			this.txtFilesToConvert.Size = new System.Drawing.Size(88, 16);
			this.txtFilesToConvert.TabIndex = 36;
			this.txtFilesToConvert.Text = "Files &to Convert";
			this.txtFilesToConvert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.hint.SetToolTip(this.txtFilesToConvert, "View and manage the list of files to convert");
			this.txtFilesToConvert.Click += new System.EventHandler(this.txtFilesToConvert_Click);
			this.txtFilesToConvert.Enter += new System.EventHandler(this.txtFilesToConvert_Enter);
			// 
			// txtFilter
			// 
			this.txtFilter.Location = new System.Drawing.Point(8, 40);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(56, 16);
			this.txtFilter.TabIndex = 35;
			this.txtFilter.Text = "Filt&er:";
			this.txtFilter.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.hint.SetToolTip(this.txtFilter, "Select file types to process from the list");
			this.txtFilter.Click += new System.EventHandler(this.txtFilter_Click);
			this.txtFilter.Enter += new System.EventHandler(this.txtFilter_Enter);
			// 
			// lbFilter
			// 
			this.lbFilter.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lbFilter.CheckOnClick = true;
			this.helpProvider.SetHelpString(this.lbFilter, "Select the file types you want to feed to the list of files when adding a folder.");
			this.lbFilter.HorizontalScrollbar = true;
			this.lbFilter.Location = new System.Drawing.Point(72, 40);
			this.lbFilter.Name = "lbFilter";
			this.helpProvider.SetShowHelp(this.lbFilter, true);
			this.lbFilter.Size = new System.Drawing.Size(132, 64);
			this.lbFilter.TabIndex = 0;
			this.hint.SetToolTip(this.lbFilter, "Input filters");
			this.lbFilter.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbFilter_ItemCheck);
			// 
			// cmdRemove
			// 
			this.cmdRemove.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdRemove.Enabled = false;
			this.cmdRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdRemove.ImageIndex = 5;
			this.cmdRemove.ImageList = this.uiImages16;
			this.cmdRemove.Location = new System.Drawing.Point(182, 120);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.Size = new System.Drawing.Size(22, 22);
			this.cmdRemove.TabIndex = 2;
			this.hint.SetToolTip(this.cmdRemove, "Remove selected items from the list of items to convert (does not delete anything" +
				" from your disk)");
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// tvToConvert
			// 
			this.tvToConvert.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.tvToConvert.CheckBoxes = true;
			this.helpProvider.SetHelpString(this.tvToConvert, "Uncheck an item to exclude it and its subitems from conversion. You can also remov" +
				"e items from this tree view.");
			this.tvToConvert.ImageIndex = -1;
			this.tvToConvert.ItemHeight = 20;
			this.tvToConvert.Location = new System.Drawing.Point(8, 144);
			this.tvToConvert.Name = "tvToConvert";
			this.tvToConvert.SelectedImageIndex = -1;
			this.helpProvider.SetShowHelp(this.tvToConvert, true);
			this.tvToConvert.Size = new System.Drawing.Size(196, 160);
			this.tvToConvert.Sorted = true;
			this.tvToConvert.TabIndex = 3;
			this.hint.SetToolTip(this.tvToConvert, "List of files to convert. Uncheck an item to exclude it or its contents from conv" +
				"ersion");
			this.tvToConvert.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvToConvert_AfterCheck);
			this.tvToConvert.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvToConvert_AfterSelect);
			// 
			// txtPercentCompleted
			// 
			this.txtPercentCompleted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPercentCompleted.Location = new System.Drawing.Point(228, 72);
			this.txtPercentCompleted.Name = "txtPercentCompleted";
			this.txtPercentCompleted.Size = new System.Drawing.Size(224, 16);
			this.txtPercentCompleted.TabIndex = 31;
			this.txtPercentCompleted.Text = "% completed";
			this.txtPercentCompleted.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.hint.SetToolTip(this.txtPercentCompleted, "Progress indicator");
			this.txtPercentCompleted.Visible = false;
			// 
			// txtLog
			// 
			this.txtLog.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.txtLog.Location = new System.Drawing.Point(228, 124);
			this.txtLog.Name = "txtLog";
			this.txtLog.Size = new System.Drawing.Size(100, 16);
			this.txtLog.TabIndex = 30;
			this.txtLog.Text = "&Log:";
			this.hint.SetToolTip(this.txtLog, "Results of recent batch processes");
			this.txtLog.Click += new System.EventHandler(this.txtLog_Click);
			this.txtLog.Enter += new System.EventHandler(this.txtLog_Enter);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdCancel.Enabled = false;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdCancel.ImageIndex = 7;
			this.cmdCancel.ImageList = this.uiImages16;
			this.cmdCancel.Location = new System.Drawing.Point(348, 40);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(104, 23);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "&Cancel";
			this.hint.SetToolTip(this.cmdCancel, "Cancel current process");
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdStartBatch
			// 
			this.cmdStartBatch.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdStartBatch.Enabled = false;
			this.cmdStartBatch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdStartBatch.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdStartBatch.ImageIndex = 6;
			this.cmdStartBatch.ImageList = this.uiImages16;
			this.cmdStartBatch.Location = new System.Drawing.Point(228, 40);
			this.cmdStartBatch.Name = "cmdStartBatch";
			this.cmdStartBatch.Size = new System.Drawing.Size(104, 23);
			this.cmdStartBatch.TabIndex = 4;
			this.cmdStartBatch.Text = "&Start";
			this.hint.SetToolTip(this.cmdStartBatch, "Start batch conversion process");
			this.cmdStartBatch.Click += new System.EventHandler(this.cmdStartBatch_Click);
			// 
			// panel5
			// 
			this.panel5.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.panel5.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.panel5.Location = new System.Drawing.Point(214, 32);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(4, 272);
			this.panel5.TabIndex = 25;
			// 
			// eLog
			// 
			this.eLog.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.eLog.HorizontalScrollbar = true;
			this.eLog.IntegralHeight = false;
			this.eLog.Location = new System.Drawing.Point(228, 144);
			this.eLog.Name = "eLog";
			this.eLog.Size = new System.Drawing.Size(224, 160);
			this.eLog.TabIndex = 9;
			this.hint.SetToolTip(this.eLog, "Results of recent batch processes");
			// 
			// panel4
			// 
			this.panel4.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.panel4.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.panel4.Location = new System.Drawing.Point(8, 24);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(444, 4);
			this.panel4.TabIndex = 23;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label6.Location = new System.Drawing.Point(8, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 16);
			this.label6.TabIndex = 22;
			this.label6.Text = "Process Multiple Files";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdSelectFolder
			// 
			this.cmdSelectFolder.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdSelectFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdSelectFolder.ImageIndex = 3;
			this.cmdSelectFolder.ImageList = this.uiImages16;
			this.cmdSelectFolder.Location = new System.Drawing.Point(156, 120);
			this.cmdSelectFolder.Name = "cmdSelectFolder";
			this.cmdSelectFolder.Size = new System.Drawing.Size(22, 22);
			this.cmdSelectFolder.TabIndex = 1;
			this.hint.SetToolTip(this.cmdSelectFolder, "Add the selected types of files of a folder and all of its subfolders to the list" +
				" of items to convert.");
			this.cmdSelectFolder.Click += new System.EventHandler(this.cmdSelectFolder_Click);
			// 
			// pbCompleted
			// 
			this.pbCompleted.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.pbCompleted.Location = new System.Drawing.Point(228, 88);
			this.pbCompleted.Name = "pbCompleted";
			this.pbCompleted.Size = new System.Drawing.Size(224, 8);
			this.pbCompleted.TabIndex = 4;
			// 
			// tpSingleFile
			// 
			this.tpSingleFile.Controls.Add(this.paneMain);
			this.tpSingleFile.ImageIndex = 0;
			this.tpSingleFile.Location = new System.Drawing.Point(4, 23);
			this.tpSingleFile.Name = "tpSingleFile";
			this.tpSingleFile.Size = new System.Drawing.Size(476, 325);
			this.tpSingleFile.TabIndex = 0;
			this.tpSingleFile.Text = "Convert Single File";
			this.tpSingleFile.ToolTipText = "Convert one file at a time";
			// 
			// paneMain
			// 
			this.paneMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.paneMain.Controls.Add(this.panel2);
			this.paneMain.Controls.Add(this.txtConvertAndSave);
			this.paneMain.Controls.Add(this.txtPlaylistContent);
			this.paneMain.Controls.Add(this.label3);
			this.paneMain.Controls.Add(this.panel1);
			this.paneMain.Controls.Add(this.cmdWrite);
			this.paneMain.Controls.Add(this.eResults);
			this.paneMain.Controls.Add(this.cmdBrowse);
			this.paneMain.Controls.Add(this.txtToParse);
			this.paneMain.Controls.Add(this.eFile);
			this.paneMain.Location = new System.Drawing.Point(8, 7);
			this.paneMain.Name = "paneMain";
			this.paneMain.Size = new System.Drawing.Size(468, 313);
			this.paneMain.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.panel2.Location = new System.Drawing.Point(8, 24);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(444, 4);
			this.panel2.TabIndex = 21;
			// 
			// txtConvertAndSave
			// 
			this.txtConvertAndSave.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.txtConvertAndSave.Location = new System.Drawing.Point(16, 283);
			this.txtConvertAndSave.Name = "txtConvertAndSave";
			this.txtConvertAndSave.Size = new System.Drawing.Size(96, 16);
			this.txtConvertAndSave.TabIndex = 20;
			this.txtConvertAndSave.Text = "Convert:";
			this.txtConvertAndSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.hint.SetToolTip(this.txtConvertAndSave, "Click to convert and save the currently loaded file in the specified playlist for" +
				"mat");
			// 
			// txtPlaylistContent
			// 
			this.txtPlaylistContent.Location = new System.Drawing.Point(16, 72);
			this.txtPlaylistContent.Name = "txtPlaylistContent";
			this.txtPlaylistContent.Size = new System.Drawing.Size(96, 16);
			this.txtPlaylistContent.TabIndex = 0;
			this.txtPlaylistContent.Text = "Playlist Content:";
			this.txtPlaylistContent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.hint.SetToolTip(this.txtPlaylistContent, "The filenames, titles and durations of the media items in the currently loaded pl" +
				"aylist");
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 16);
			this.label3.TabIndex = 18;
			this.label3.Text = "Process Single File";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.panel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.panel1.Location = new System.Drawing.Point(120, 264);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(332, 4);
			this.panel1.TabIndex = 17;
			// 
			// cmdWrite
			// 
			this.cmdWrite.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cmdWrite.Enabled = false;
			this.cmdWrite.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdWrite.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdWrite.ImageIndex = 10;
			this.cmdWrite.ImageList = this.uiImages16;
			this.cmdWrite.Location = new System.Drawing.Point(120, 280);
			this.cmdWrite.Name = "cmdWrite";
			this.cmdWrite.Size = new System.Drawing.Size(112, 23);
			this.cmdWrite.TabIndex = 3;
			this.cmdWrite.Text = "&Convert && Save";
			this.cmdWrite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.hint.SetToolTip(this.cmdWrite, "Convert and save currently loaded file in the specified playlist format");
			this.cmdWrite.Click += new System.EventHandler(this.cmdWrite_Click);
			// 
			// eResults
			// 
			this.eResults.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.eResults.HorizontalScrollbar = true;
			this.eResults.Location = new System.Drawing.Point(120, 72);
			this.eResults.Name = "eResults";
			this.eResults.Size = new System.Drawing.Size(332, 173);
			this.eResults.TabIndex = 1;
			this.hint.SetToolTip(this.eResults, "The filenames, titles and durations of the media items in the currently loaded pl" +
				"aylist");
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdBrowse.ImageIndex = 0;
			this.cmdBrowse.ImageList = this.uiImages16;
			this.cmdBrowse.Location = new System.Drawing.Point(120, 40);
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Size = new System.Drawing.Size(20, 20);
			this.cmdBrowse.TabIndex = 1;
			this.hint.SetToolTip(this.cmdBrowse, "Click to select a file to load");
			this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
			// 
			// txtToParse
			// 
			this.txtToParse.Location = new System.Drawing.Point(16, 42);
			this.txtToParse.Name = "txtToParse";
			this.txtToParse.Size = new System.Drawing.Size(96, 16);
			this.txtToParse.TabIndex = 10;
			this.txtToParse.Text = "File &to Parse:";
			this.txtToParse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.hint.SetToolTip(this.txtToParse, "Click the button to select a file to load");
			this.txtToParse.Enter += new System.EventHandler(this.txtToParse_Enter);
			// 
			// eFile
			// 
			this.eFile.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.eFile.Location = new System.Drawing.Point(144, 40);
			this.eFile.Name = "eFile";
			this.eFile.ReadOnly = true;
			this.eFile.Size = new System.Drawing.Size(308, 20);
			this.eFile.TabIndex = 9;
			this.eFile.TabStop = false;
			this.eFile.Text = "";
			this.hint.SetToolTip(this.eFile, "Name of loaded file");
			// 
			// fbd
			// 
			this.fbd.Description = "Select a top-level folder of the folders containing the files you want to convert" +
				":";
			this.fbd.ShowNewFolderButton = false;
			// 
			// panel6
			// 
			this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel6.Controls.Add(this.tabHost);
			this.panel6.Location = new System.Drawing.Point(12, 48);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(504, 368);
			this.panel6.TabIndex = 10;
			// 
			// cmbOutput
			// 
			this.cmbOutput.Location = new System.Drawing.Point(180, 8);
			this.cmbOutput.Name = "cmbOutput";
			this.cmbOutput.Size = new System.Drawing.Size(152, 21);
			this.cmbOutput.TabIndex = 11;
			this.hint.SetToolTip(this.cmbOutput, "Select output format");
			// 
			// lblOutput
			// 
			this.lblOutput.BackColor = System.Drawing.Color.Transparent;
			this.lblOutput.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.lblOutput.Location = new System.Drawing.Point(112, 9);
			this.lblOutput.Name = "lblOutput";
			this.lblOutput.Size = new System.Drawing.Size(70, 20);
			this.lblOutput.TabIndex = 12;
			this.lblOutput.Text = "Output Type:";
			this.lblOutput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.hint.SetToolTip(this.lblOutput, "Select output format from the list to the right");
			// 
			// chkOverwrite
			// 
			this.chkOverwrite.BackColor = System.Drawing.Color.Transparent;
			this.chkOverwrite.Location = new System.Drawing.Point(336, 11);
			this.chkOverwrite.Name = "chkOverwrite";
			this.chkOverwrite.Size = new System.Drawing.Size(144, 18);
			this.chkOverwrite.TabIndex = 13;
			this.chkOverwrite.Text = "Overwrite Existing Files";
			this.hint.SetToolTip(this.chkOverwrite, "Check to overwrite existing files, uncheck to leave them intact");
			// 
			// sfd
			// 
			this.sfd.Title = "Save Converted File";
			// 
			// tray
			// 
			this.tray.ContextMenu = this.cmTray;
			this.tray.Text = "veeXChange";
			this.tray.Visible = true;
			this.tray.DoubleClick += new System.EventHandler(this.tray_DoubleClick);
			// 
			// cmTray
			// 
			this.cmTray.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.tmRestore,
																				   this.tmSep1,
																				   this.tmAbort,
																				   this.tmAbortExit,
																				   this.tmSep2,
																				   this.tmAbout,
																				   this.tmExit});
			// 
			// tmRestore
			// 
			this.tmRestore.DefaultItem = true;
			this.tmRestore.Index = 0;
			this.tmRestore.Text = "&Show veeXChange";
			this.tmRestore.Click += new System.EventHandler(this.tmRestore_Click);
			// 
			// tmSep1
			// 
			this.tmSep1.Index = 1;
			this.tmSep1.Text = "-";
			// 
			// tmAbort
			// 
			this.tmAbort.Index = 2;
			this.tmAbort.Text = "&Abort Process";
			this.tmAbort.Click += new System.EventHandler(this.tmAbort_Click);
			// 
			// tmAbortExit
			// 
			this.tmAbortExit.Index = 3;
			this.tmAbortExit.Text = "Abort && &Exit";
			this.tmAbortExit.Click += new System.EventHandler(this.tmAbortExit_Click);
			// 
			// tmSep2
			// 
			this.tmSep2.Index = 4;
			this.tmSep2.Text = "-";
			// 
			// tmAbout
			// 
			this.tmAbout.Index = 5;
			this.tmAbout.Text = "About &veeXChange";
			this.tmAbout.Click += new System.EventHandler(this.tmAbout_Click);
			// 
			// tmExit
			// 
			this.tmExit.Index = 6;
			this.tmExit.Text = "E&xit";
			this.tmExit.Click += new System.EventHandler(this.tmExit_Click);
			// 
			// iconCache
			// 
			this.iconCache.Dock = System.Windows.Forms.DockStyle.None;
			this.iconCache.Location = new System.Drawing.Point(96, 456);
			this.iconCache.Name = "iconCache";
			this.iconCache.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.sbicNull,
																						 this.cachedLoadingIcon,
																						 this.cachedSavingIcon,
																						 this.cachedReadyIcon,
																						 this.cachedIdleIcon,
																						 this.cachedProc1Icon,
																						 this.cachedProc2Icon,
																						 this.cachedMsgIcon,
																						 this.cachedProcMsg1Icon,
																						 this.cachedProcMsg2Icon});
			this.iconCache.ShowPanels = true;
			this.iconCache.Size = new System.Drawing.Size(368, 22);
			this.iconCache.SizingGrip = false;
			this.iconCache.TabIndex = 14;
			this.iconCache.Text = "Icon cache, visible only design-time";
			this.iconCache.Visible = false;
			// 
			// sbicNull
			// 
			this.sbicNull.Text = "Icon cache, visible only design-time";
			this.sbicNull.Width = 180;
			// 
			// cachedLoadingIcon
			// 
			this.cachedLoadingIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("cachedLoadingIcon.Icon")));
			this.cachedLoadingIcon.Width = 20;
			// 
			// cachedSavingIcon
			// 
			this.cachedSavingIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("cachedSavingIcon.Icon")));
			this.cachedSavingIcon.Width = 20;
			// 
			// cachedReadyIcon
			// 
			this.cachedReadyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("cachedReadyIcon.Icon")));
			this.cachedReadyIcon.Width = 20;
			// 
			// cachedIdleIcon
			// 
			this.cachedIdleIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("cachedIdleIcon.Icon")));
			this.cachedIdleIcon.Width = 20;
			// 
			// cachedProc1Icon
			// 
			this.cachedProc1Icon.Icon = ((System.Drawing.Icon)(resources.GetObject("cachedProc1Icon.Icon")));
			this.cachedProc1Icon.Width = 20;
			// 
			// cachedProc2Icon
			// 
			this.cachedProc2Icon.Icon = ((System.Drawing.Icon)(resources.GetObject("cachedProc2Icon.Icon")));
			this.cachedProc2Icon.Width = 20;
			// 
			// cachedMsgIcon
			// 
			this.cachedMsgIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("cachedMsgIcon.Icon")));
			this.cachedMsgIcon.Width = 20;
			// 
			// cachedProcMsg1Icon
			// 
			this.cachedProcMsg1Icon.Icon = ((System.Drawing.Icon)(resources.GetObject("cachedProcMsg1Icon.Icon")));
			this.cachedProcMsg1Icon.Width = 20;
			// 
			// cachedProcMsg2Icon
			// 
			this.cachedProcMsg2Icon.Icon = ((System.Drawing.Icon)(resources.GetObject("cachedProcMsg2Icon.Icon")));
			this.cachedProcMsg2Icon.Width = 20;
			// 
			// clock4Tray
			// 
			this.clock4Tray.Interval = 1000;
			this.clock4Tray.Tick += new System.EventHandler(this.clock4Tray_Tick);
			// 
			// saveLogDialog
			// 
			this.saveLogDialog.DefaultExt = "txt";
			this.saveLogDialog.FileName = "veeXChange Log";
			this.saveLogDialog.Filter = "Text files (*.txt)|*.txt";
			this.saveLogDialog.RestoreDirectory = true;
			this.saveLogDialog.Title = "Save Log File";
			// 
			// clock4BatchProcess
			// 
			this.clock4BatchProcess.Interval = 500;
			this.clock4BatchProcess.Tick += new System.EventHandler(this.clock4BatchProcess_Tick);
			// 
			// panel7
			// 
			this.panel7.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.panel7.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel7.Location = new System.Drawing.Point(0, 32);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(528, 1);
			this.panel7.TabIndex = 24;
			// 
			// panel8
			// 
			this.panel8.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.panel8.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel8.Location = new System.Drawing.Point(0, 34);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(528, 1);
			this.panel8.TabIndex = 25;
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "veeXChange Help.chm";
			// 
			// veeXChangeCenter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(528, 455);
			this.Controls.Add(this.panel8);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.iconCache);
			this.Controls.Add(this.chkOverwrite);
			this.Controls.Add(this.cmbOutput);
			this.Controls.Add(this.lblOutput);
			this.Controls.Add(this.toolBar);
			this.Controls.Add(this.statusbar);
			this.Controls.Add(this.panel6);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "veeXChangeCenter";
			this.Text = "veeXChange";
			this.Resize += new System.EventHandler(this.veeXChangeCenter_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.veeXChangeCenter_Closing);
			this.Load += new System.EventHandler(this.veeXChangeCenter_Load);
			((System.ComponentModel.ISupportInitialize)(this.sbMsg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbProcessFeedback)).EndInit();
			this.tabHost.ResumeLayout(false);
			this.tpBatch.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tpSingleFile.ResumeLayout(false);
			this.paneMain.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sbicNull)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedLoadingIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedSavingIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedReadyIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedIdleIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedProc1Icon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedProc2Icon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedMsgIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedProcMsg1Icon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cachedProcMsg2Icon)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdBrowse_Click(object sender, System.EventArgs e)
		{
			loadFile();
		}

		private void cmdWrite_Click(object sender, System.EventArgs e)
		{	
			this.prepareToSaveFile();
		}

		private void cmdSelectFolder_Click(object sender, System.EventArgs e)
		{
			this.selectFolder();
		}

		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			if (tvToConvert.SelectedNode != null) 
			{
				// This removes the whole subtree of the selected node from the list only; no files
				// are touched.
				this.tvToConvert.SelectedNode.Remove();
				this.cmdStartBatch.Enabled = this.lbFilter.CheckedIndices.Count > 0 && this.thereIsCheckedNode(tvToConvert);
			}
		}

		private void cmdStartBatch_Click(object sender, System.EventArgs e)
		{
			// The writer is fixed at start, and every file of the run is saved through it.
			this.output = this.determineOutputParser();
			if (this.output == null) 
			{
				MessageBox.Show("Please select an output type to save the file in.", "No Output Format Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.batchConvert();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.onAbortProcess();
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.processResultsAcknowledged();
		}

		private void cmdEmptyLog_Click(object sender, System.EventArgs e)
		{
			eLog.Items.Clear();
			// With an empty log there is nothing to save until the next run enables the button
			// again.
			cmdSaveLog.Enabled = false;
		}

		private void cmdSaveLog_Click(object sender, System.EventArgs e)
		{
			this.saveLogDialog.InitialDirectory = fbd.SelectedPath;
			if (this.saveLogDialog.ShowDialog()  == DialogResult.OK) 
			{
				// The log is written in the code page taken from the ASCII encoding, with a header
				// line and a creation time before the entries.
				StreamWriter sw = new StreamWriter(saveLogDialog.FileName, false, Encoding.GetEncoding(new ASCIIEncoding().WindowsCodePage));
				sw.WriteLine("Log for veeXChange Batch Conversion Process");
				sw.WriteLine("Created: " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
				sw.WriteLine();
				int i = 0;
				while (i < eLog.Items.Count) 
				{
					sw.WriteLine(eLog.Items[i++].ToString());
				}
				sw.Flush();
				sw.Close();
			}
		}

		private void miExit_Click(object sender, System.EventArgs e)
		{
			this.onExitApp();
		}

		private void miBatch_Click(object sender, System.EventArgs e)
		{
			this.onBatchProcess();
		}

		private void miSave_Click(object sender, System.EventArgs e)
		{
			this.onSaveFile();
		}

		private void miOpen_Click(object sender, System.EventArgs e)
		{
			this.onOpenFile();
		}

		private void miSysTray_Click(object sender, System.EventArgs e)
		{
			this.miSysTray.Checked = !this.miSysTray.Checked;
			// The field mirrors the menu check and is written to the registry by onExitApp.
			goToTray = this.miSysTray.Checked;
		}

		private void miAutoMinimize_Click(object sender, System.EventArgs e)
		{
			this.miAutoMinimize.Checked = !this.miAutoMinimize.Checked;
			this.autoMinimize = this.miAutoMinimize.Checked;
		}

		private void tmRestore_Click(object sender, System.EventArgs e)
		{
			ShowInTaskbar = true;
			WindowState = System.Windows.Forms.FormWindowState.Normal;
			tray.Visible = false;
		}

		/// <summary>
		/// Aborting first clears batchConvertInProcess through onConversionOver, so onExitApp exits
		/// without asking again.
		/// </summary>
		private void tmAbortExit_Click(object sender, System.EventArgs e)
		{
			tray.Visible = false;
			this.onAbortProcess();
			this.onExitApp();
		}

		private void tmAbort_Click(object sender, System.EventArgs e)
		{
			// The window is restored before aborting, so the user sees the log with the
			// cancellation entry.
			ShowInTaskbar = true;
			WindowState = System.Windows.Forms.FormWindowState.Normal;
			tray.Visible = false;
			this.onAbortProcess();
		}

		private void tmExit_Click(object sender, System.EventArgs e)
		{
			this.onExitApp();
		}

		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			ToolBarButton b = e.Button;
			if (b == this.tbOpen) 
			{
				this.onOpenFile();
			}
			else if (b == this.tbSave) 
			{
				this.onSaveFile();
			}
			else if (b == this.tbBatch) 
			{
				this.onBatchProcess();
			}
			else if (b == this.tbHelp) 
			{
				this.onOpenHelp();
			}
		}

		private void tvToConvert_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Setting Checked from code, as switchNodes does, raises this event with Action
			// Unknown. Only user clicks cascade, so programmatic changes do not recurse again.
			if (e.Action != TreeViewAction.Unknown) 
			{
				switchNodes(e.Node);
				this.cmdStartBatch.Enabled = this.lbFilter.CheckedIndices.Count > 0 && this.thereIsCheckedNode(tvToConvert);
			}
		}

		private void tvToConvert_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.cmdRemove.Enabled = !(e.Node == null);
		}

		private void lbFilter_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck fires before CheckedIndices is updated, so the new state comes from
			// e.NewValue. When unchecking, the count still includes this item; for example, two
			// checked filters give Count 2, so one stays and Start remains enabled.
			this.cmdStartBatch.Enabled = (e.NewValue == CheckState.Checked || this.lbFilter.CheckedIndices.Count > 1) && 
				this.thereIsCheckedNode(tvToConvert);
		}

		private void veeXChangeCenter_Load(object sender, System.EventArgs e)
		{

		}

		private void veeXChangeCenter_Resize(object sender, System.EventArgs e)
		{
			// Minimizing in tray mode hides the taskbar button and shows the tray icon, which
			// animates only while a batch runs. Any other state shows the taskbar button and hides
			// the tray icon.
			if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized && goToTray) 
			{
				if (ShowInTaskbar) 
				{
					ShowInTaskbar = false;
				}
				tray.Visible = true;
				// The plain processing phases are restored each time the window goes to the tray.
				this.icoProcessing1 = this.icoProcPhase1;
				this.icoProcessing2 = this.icoProcPhase2;

				if (this.batchConvertInProcess) 
				{
					tray.Icon = icoProcessing1;
					this.clock4Tray.Enabled = true;
				}
				else 
				{
					clock4Tray.Enabled = false;
					tray.Icon = this.icoIdle;
				}
			}
			else 
			{
				clock4Tray.Enabled = false;
				ShowInTaskbar = true;
				tray.Visible = false;
			}
		}

		private void veeXChangeCenter_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The close is cancelled whenever onExitApp declines.
			e.Cancel = !this.onExitApp();
		}

		private void clock4Tray_Tick(object sender, System.EventArgs e)
		{
			// Each 1000 ms tick swaps between the two phases of the current pair.
			tray.Icon = (tray.Icon == icoProcessing1?icoProcessing2:icoProcessing1);
		}

		private void tray_DoubleClick(object sender, System.EventArgs e)
		{
			ShowInTaskbar = true;
			WindowState = System.Windows.Forms.FormWindowState.Normal;
			tray.Visible = false;
		}

		private void clock4BatchProcess_Tick(object sender, System.EventArgs e)
		{
			// Polled every 500 ms. A stopped worker without cancelProcess means the run finished
			// normally; the timer is disabled first so the finish is reported once.
			if (converterProcess.ThreadState == System.Threading.ThreadState.Stopped && !this.cancelProcess) 
			{
				clock4BatchProcess.Enabled = false;
				this.logEvent("Process finished, " + this.actuallyConverted + " of " + this.processed + " files has been actually converted.");
				this.onConversionOver();
			}		
		}

		private void txtFilter_Click(object sender, System.EventArgs e)
		{
			// The caption labels pass focus to the control they describe, so their mnemonics reach
			// that control.
			lbFilter.Focus();
		}

		private void txtFilter_Enter(object sender, System.EventArgs e)
		{
			lbFilter.Focus();
		}

		private void txtFilesToConvert_Click(object sender, System.EventArgs e)
		{
			tvToConvert.Focus();
		}

		private void txtFilesToConvert_Enter(object sender, System.EventArgs e)
		{
			tvToConvert.Focus();
		}

		private void txtLog_Click(object sender, System.EventArgs e)
		{
			eLog.Focus();
		}

		private void txtLog_Enter(object sender, System.EventArgs e)
		{
			eLog.Focus();
		}

		private void txtToParse_Enter(object sender, System.EventArgs e)
		{
			// Entering this label, for example through its mnemonic, opens the file dialog at
			// once.
			this.onOpenFile();
		}

		private void miAbout_Click(object sender, System.EventArgs e)
		{	
			ap.ShowDialog();
		}

		private void tmAbout_Click(object sender, System.EventArgs e)
		{
			ap.ShowDialog();
		}

		private void miTOC_Click(object sender, System.EventArgs e)
		{
			this.onOpenHelp();
		}

		#region FilterItem

		/// <summary>
		/// Item of the filter list. It shows "name (patterns)" and holds in ext the pattern string
		/// passed to Directory.GetFiles.
		/// </summary>
		private class FilterItem 
		{
			private string myText;
			private string myExt;

			public FilterItem(string text, string ext) 
			{
				myText = text;
				myExt = ext;
			}

			public override string ToString() 
			{
				return myText + " (" + myExt + ")";
			}

			public string ext 
			{
				get { return this.myExt; }
				set { this.myExt = value; }
			}

			public string text 
			{
				get { return this.myText; }
				set { this.myText = value; }
			}

		}
		#endregion
	}

}
