using System;
using System.IO;
using System.Xml.XPath;
using System.Text;

namespace alrador.veeXChange
{
	public class M3UManager : PlaylistManager, PlaylistReader, PlaylistWriter
	{
		private string path;
		private StreamReader file;
		private StreamWriter output;
		protected PlaylistEntries list;
		protected string title = "";
		protected int count = 0;
		public M3UManager()
		{
		}

		public M3UManager(string path)
		{
			this.consider(path);
		}

		public string getExtension()
		{
			return "m3u";
		}

		public string[] getExtensions()
		{
			return new string[] {"m3u"};
		}

		public string getType()
		{
			return "M3U";
		}

		public override string ToString()
		{
			return "M3U (Extended M3U) playlist";
		}

		public bool consider(String path)
		{
			//close previous playlist file
			if (file != null)
			{
				file.Close();
				file = null;
			}

			//store path
			this.path = path;

			//Read header info
			FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
			// Decodes with the Windows code page paired with ASCII, not 7-bit ASCII, so accented
			// bytes survive.
			file = new StreamReader(fs, Encoding.GetEncoding(new ASCIIEncoding().WindowsCodePage));

			try
			{
				// The first line must be exactly "#EXTM3U". Anything else makes consider return
				// false.
				if (!"#EXTM3U".Equals(file.ReadLine()))
					throw new Exception("File not in Extended M3U format");
				return file != null;
			}
			catch
			{
				file.Close();
				file = null;
				return false;
			}
		}
		
		public PlaylistEntries loadEntries()
		{
			return loadEntriesFrom(path);
		}
			
		public PlaylistEntries loadEntriesFrom(string path)
		{
			if (!consider(path))
				return null;
			list = new PlaylistEntries();
			PlaylistEntry pe;
			try
			{
				while ((pe=getNextEntry()) != null)
					list.addEntry(pe.path, pe.title, pe.length);
			}
			catch
			{
				// An entry that cannot be read fails the load, as a wrong header does.
				list = null;
			}
			//close the playlist file, so that it can be replaced
			file.Close();
			file = null;
			if (list == null)
				return null;
			count = this.list.getEntries().Count;
			// The title is the parent folder name: "C:\Music\Rock\list.m3u" gives "Rock". A path
			// with no directory separator throws here.
			title = path.Substring(0,path.LastIndexOf(Path.DirectorySeparatorChar));
			title = title.Substring(title.LastIndexOf(Path.DirectorySeparatorChar)+1);
			return list;
		}
			
		public PlaylistEntry getNextEntry()
		{
			string location,title,line; long length;
			// Blank lines and comments other than #EXTINF are skipped.
			do
				line = file.ReadLine();
			while (line != null && (line.Trim().Length == 0 || line.StartsWith("#") && !line.StartsWith("#EXTINF:")));
			if (line == null)
				return null;
			// A location with no #EXTINF line before it has no title and an unknown length, as
			// "#EXTINF:-1," gives.
			if (!line.StartsWith("#"))
				return new PlaylistEntry(line, "", -1000);
			string[] entryinfo = line.Split(new char[] {':'}, 2);
			// A non-numeric length throws, and loadEntriesFrom then returns null.
			line = entryinfo[1];
			// Seconds become milliseconds: "#EXTINF:215,A, B" gives 215000. The parts after the
			// first comma are rejoined, so the title is "A, B".
			length = 1000 * Int32.Parse(line.Split(new char[] {','}, 2)[0]);
			entryinfo = line.Split(',');
			line = "";
			for (int i=1; i< entryinfo.Length; i++) 
			{
				line += entryinfo[i]+",";
			}
			title = line.TrimEnd(',');
			// The next line after each #EXTINF that is not blank or another comment is taken as the
			// file location. An #EXTINF at the end, with none, is no entry.
			do
				location = file.ReadLine();
			while (location != null && (location.Trim().Length == 0 || location.StartsWith("#") && !location.StartsWith("#EXTINF:")));
			return location == null ? null : new PlaylistEntry(location, title, length);
		}
			
		public void setEntries(PlaylistEntries entries)
		{
			this.list = entries;
		}

		public void appendEntry(PlaylistEntry pe)
		{
			if (list != null)
				list.addEntry(pe.path, pe.title, pe.length);
		}
			
		public bool saveEntriesTo(string path)
		{
			return saveEntriesTo(path, true);
		}
			
		public bool saveEntriesTo(string path, bool overwrite)
		{
			try
			{
				if (System.IO.File.Exists(path) && !overwrite)
					return false;
				if (System.IO.File.Exists(path))
					System.IO.File.Delete(path);
				output = new StreamWriter(path, !overwrite, Encoding.GetEncoding(new ASCIIEncoding().WindowsCodePage));
				output.WriteLine("#EXTM3U");
				string line;
				foreach (PlaylistEntry pe in this.list.getEntries())
				{
					// Milliseconds are cut to whole seconds: 215999 is written as 215.
					line = "#EXTINF:"+(pe.length/1000)+","+pe.title;
					output.WriteLine(line);
					line = pe.path;
					if (line.Split(':').Length > 2 && line[line.LastIndexOf(":")-2] == ':') 
					{
						// For a location with two or more colons and a drive letter before the
						// last, only the part from that drive letter is kept, e.g. "x:D:\a.mp3"
						// becomes "D:\a.mp3". A URL with a port, "http://host:8000/a", stays whole.
						line = line.Substring(line.LastIndexOf(":")-1);
					}
					System.Console.WriteLine(line);
					output.WriteLine(line);
				}
				return saveAndCloseConsideredFile();
			}
			catch
			{
				saveAndCloseConsideredFile();
				return false;
			}
		}
			
		public bool saveAndCloseConsideredFile()
		{
			try
			{
				output.Flush();
				output.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
