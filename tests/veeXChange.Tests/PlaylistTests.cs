/*
 * Unit tests for the two playlist managers, the shared reader contract and the file validator, run
 * directly against files on disk. The B4S tests copy data/valid.b4s into fresh temporary folders
 * and check what loading, saving and reloading keep. The M3U test writes its input inline. The
 * reader test checks that a file can be overwritten once it has been read or considered.
 */
using System.IO;
using Xunit;

namespace alrador.veeXChange.Tests
{
	public class B4SManagerTests
	{
		[Fact]
		public void LoadsSavesAndLoadsBackTheSameEntries()
		{
			string copy = Path.Combine(Forms.TempDir(), "copy.b4s");
			B4SManager b4s = new B4SManager();
			PlaylistEntries read = b4s.loadEntriesFrom("data/valid.b4s");
			Assert.Equal(2, read.getEntries().Count);
			// Entry 1 is the second of two. Its location keeps the file: prefix, and its length is
			// 61000.
			Assert.Equal(@"file:C:\Music\two.mp3", read.getEntry(1).path);
			Assert.Equal("Two, Too", read.getEntry(1).title);
			Assert.Equal(61000, read.getEntry(1).length);
			// The same manager saves what it just loaded, with no entries set in between.
			Assert.True(b4s.saveEntriesTo(copy));
			PlaylistEntries back = new B4SManager().loadEntriesFrom(copy);
			Assert.Equal(read.getEntries().Count, back.getEntries().Count);
			for (int i = 0; i < read.getEntries().Count; i++)
			{
				Assert.Equal(read.getEntry(i).path, back.getEntry(i).path);
				Assert.Equal(read.getEntry(i).title, back.getEntry(i).title);
				Assert.Equal(read.getEntry(i).length, back.getEntry(i).length);
			}
		}

		[Fact]
		public void WritesAccentsHexCoded()
		{
			string target = Path.Combine(Forms.TempDir(), "accent.b4s");
			B4SManager b4s = new B4SManager();
			PlaylistEntries entries = new PlaylistEntries();
			entries.addEntry("caf.mp3", "Caf\u00e9", 1000);
			b4s.setEntries(entries);
			Assert.True(b4s.saveEntriesTo(target));
			// é is written as the hex character reference &#xe9;.
			Assert.Contains("<Name>Caf&#xe9;</Name>", File.ReadAllText(target));
		}

		[Fact]
		public void SavesTheLabelTheEntryCountAndEveryCharacter()
		{
			string dir = Forms.TempDir(), source = Path.Combine(dir, "source.b4s"), copy = Path.Combine(dir, "copy.b4s");
			// The label's ampersand is written escaped as &amp; in the XML and must read back as a
			// plain &.
			File.WriteAllText(source, File.ReadAllText("data/valid.b4s").Replace("label=\"Rock\"", "label=\"Rock &amp; Roll\""));
			B4SManager b4s = new B4SManager();
			b4s.loadEntriesFrom(source);
			// appendEntry adds a third entry at index 2, after the two loaded ones. It has an
			// accented path and a title outside Latin-1.
			b4s.appendEntry(new PlaylistEntry("/music/caf\u00e9.mp3", "\u20ac", 1000));
			Assert.True(b4s.saveEntriesTo(copy));
			B4SManager back = new B4SManager();
			PlaylistEntry added = back.loadEntriesFrom(copy).getEntry(2);
			// title and count are private fields read by reflection: the saved label, and the
			// number of entries, which is 2 loaded plus 1 appended.
			Assert.Equal("Rock & Roll", Forms.Get<string>(back, "title"));
			Assert.Equal(3, Forms.Get<int>(back, "count"));
			Assert.Equal("/music/caf\u00e9.mp3", added.path);
			Assert.Equal("\u20ac", added.title);
		}

		[Fact]
		public void WrongRootIsNotConsidered()
		{
			string wrong = Path.Combine(Forms.TempDir(), "wrong.b4s");
			// Every occurrence of WinampXML in the file is replaced, and consider must then reject
			// the file.
			File.WriteAllText(wrong, File.ReadAllText("data/valid.b4s").Replace("WinampXML", "Other"));
			Assert.False(new B4SManager().consider(wrong));
		}
	}

	public class M3UManagerTests
	{
		[Fact]
		public void ReadsPastBlankLinesCommentsAndPlainLocations()
		{
			string dir = Forms.TempDir(), m3u = Path.Combine(dir, "mix.m3u"), copy = Path.Combine(dir, "copy.m3u");
			// Holds a blank line, a # comment line, one location with an #EXTINF line and one
			// plain location. Only the two locations become entries.
			File.WriteAllText(m3u, "#EXTM3U\n\n#EXTINF:215,A\n# a comment\nhttp://radio.example:8000/a\n/music/b.mp3\n");
			M3UManager m = new M3UManager();
			Assert.Equal(2, m.loadEntriesFrom(m3u).getEntries().Count);
			Assert.True(m.saveEntriesTo(copy));
			// When saved, the plain location gains #EXTINF:-1, with an empty title, and the blank
			// and comment lines are dropped.
			Assert.Equal(new[] { "#EXTM3U", "#EXTINF:215,A", "http://radio.example:8000/a", "#EXTINF:-1,", "/music/b.mp3" }, File.ReadAllLines(copy));
		}
	}

	public class ReaderTests
	{
		[Fact]
		public void ReadersLetTheReadFileBeReplaced()
		{
			string dir = Forms.TempDir(), other = Path.Combine(dir, "other");
			File.WriteAllText(other, "new");
			File.WriteAllText(Path.Combine(dir, "a.m3u"), "#EXTM3U\n#EXTINF:215,A\n/music/a.mp3\n");
			File.Copy("data/valid.b4s", Path.Combine(dir, "a.b4s"));
			// Each reader loads its own copy, a.b4s or a.m3u, chosen by its extension, and then
			// that file is overwritten in place.
			foreach (PlaylistReader r in new PlaylistReader[] { new B4SManager(), new M3UManager() })
			{
				string path = Path.Combine(dir, "a." + r.getExtension());
				Assert.NotEmpty(r.loadEntriesFrom(path).getEntries());
				// Overwriting must succeed right after loadEntriesFrom, and again after consider,
				// and the new text must read back.
				File.Copy(other, path, true);
				Assert.Equal("new", File.ReadAllText(path));
				// The text new is not a playlist of either kind, so consider returns false.
				Assert.False(r.consider(path));
				File.Copy(other, path, true);
				Assert.Equal("new", File.ReadAllText(path));
			}
		}
	}

	public class FileValidatorTests
	{
		[Fact]
		public void ValidatesAgainstTheNamedSchema()
		{
			// validateFile takes a path and reports whether the file passes; data/invalid.b4s must
			// fail.
			Assert.True(FileValidator.validateFile("data/valid.b4s"));
			Assert.False(FileValidator.validateFile("data/invalid.b4s"));
		}
	}
}
