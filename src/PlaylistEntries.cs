/*
 * Holds playlist items as path, title and length triples in a growable list that the playlist
 * readers and writers fill and walk. The M3U manager stores length in milliseconds, using -1000
 * when it is unknown.
 */
using System;
using System.Collections;

namespace alrador.veeXChange
{
	public class PlaylistEntry
	{
		protected string entryPath = "";
		protected string entryTitle = "";
		protected long entryLength = 0;
		public PlaylistEntry(string path, string title, long length)
		{
			this.entryPath = path;
			this.entryTitle = title;
			this.entryLength = length;
		}

		public string path
		{
			get { return entryPath; }
			set { entryPath = value; }
		}
			
		public string title
		{
			get { return entryTitle; }
			set { entryTitle = value; }
		}
			
		public long length
		{
			get { return entryLength; }
			set { entryLength = value; }
		}
	}

	public class PlaylistEntries
	{
		protected ArrayList entries;
		
		public PlaylistEntries()
		{
			entries = new ArrayList(20);
		}

		public void addEntry(string path, String title, long length)
		{
			entries.Add(new PlaylistEntry(path, title, length));
		}
			
		public PlaylistEntry getEntry(int index)
		{
			// An index out of range gives null instead of an exception.
			try
			{
				return (PlaylistEntry)entries[index];
			}
			catch
			{
				return null;
			}
		}
			
		public ArrayList getEntries()
		{
			// This is the live list rather than a copy, so callers that change it change this
			// collection.
			return entries;
		}
	}
}
