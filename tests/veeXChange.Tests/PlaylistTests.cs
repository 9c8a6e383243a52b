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
			Assert.Equal(@"file:C:\Music\two.mp3", read.getEntry(1).path);
			Assert.Equal("Two, Too", read.getEntry(1).title);
			Assert.Equal(61000, read.getEntry(1).length);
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
			Assert.Contains("<Name>Caf&#xe9;</Name>", File.ReadAllText(target));
		}

		[Fact]
		public void WrongRootIsNotConsidered()
		{
			string wrong = Path.Combine(Forms.TempDir(), "wrong.b4s");
			File.WriteAllText(wrong, File.ReadAllText("data/valid.b4s").Replace("WinampXML", "Other"));
			Assert.False(new B4SManager().consider(wrong));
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
			foreach (PlaylistReader r in new PlaylistReader[] { new B4SManager(), new M3UManager() })
			{
				string path = Path.Combine(dir, "a." + r.getExtension());
				Assert.NotEmpty(r.loadEntriesFrom(path).getEntries());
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
			Assert.True(FileValidator.validateFile("data/valid.b4s"));
			Assert.False(FileValidator.validateFile("data/invalid.b4s"));
		}
	}
}
