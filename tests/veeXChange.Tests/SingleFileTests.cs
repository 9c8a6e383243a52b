/*
 * Tests the window's single-file path. A path goes into eFile, readFile loads it into
 * loadedEntries, and prepareToSaveFile writes it in the chosen output format beside the source,
 * with the writer's extension. Other tests check that unreadable playlists are refused and that
 * writers leave an existing target alone when overwriting is off.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace alrador.veeXChange.Tests
{
	public class SingleFileTests
	{
		static PlaylistEntry ReadThroughForm(veeXChangeCenter f, string path)
		{
			Forms.Get<TextBox>(f, "eFile").Text = path;
			// readFile's bool comes back boxed as Call's object result, so it is unboxed here.
			Assert.True((bool)Forms.Call(f, "readFile", path));
			return Forms.Get<PlaylistEntries>(f, "loadedEntries").getEntry(0);
		}

		[Fact]
		public void OpensAndConvertsEachFormat()
		{
			string dir = Forms.TempDir();
			string m3u = Path.Combine(dir, "mix.m3u"), b4s = Path.Combine(dir, "rock.b4s");
			// Only the first comma ends the length, so the title is A, B, and 215 seconds become a
			// length of 215000.
			File.WriteAllText(m3u, "#EXTM3U\n#EXTINF:215,A, B\n/music/a.mp3\n");
			File.Copy("data/valid.b4s", b4s);
			using (veeXChangeCenter f = new veeXChangeCenter())
			{
				PlaylistEntry e = ReadThroughForm(f, m3u);
				Assert.Equal("/music/a.mp3", e.path);
				Assert.Equal("A, B", e.title);
				Assert.Equal(215000, e.length);
				Forms.SelectOutput(f, "B4S");
				Forms.Call(f, "prepareToSaveFile");
				// mix.m3u converted to B4S lands at mix.b4s in the same folder.
				PlaylistEntry saved = new B4SManager().loadEntriesFrom(Path.Combine(dir, "mix.b4s")).getEntry(0);
				Assert.Equal(e.path, saved.path);
				Assert.Equal(e.title, saved.title);
				Assert.Equal(215000, saved.length);

				Assert.Equal("One", ReadThroughForm(f, b4s).title);
				Forms.SelectOutput(f, "M3U");
				Forms.Call(f, "prepareToSaveFile");
				// Going from B4S to M3U, 61000 ms becomes 61 seconds, and the file: prefix of the
				// second location is dropped.
				Assert.Equal(new[] { "#EXTM3U", "#EXTINF:215,One", @"C:\Music\one.mp3", "#EXTINF:61,Two, Too", @"C:\Music\two.mp3" },
					File.ReadAllLines(Path.Combine(dir, "rock.m3u")));
			}
		}

		[Fact]
		public void RefusesPlaylistsItCannotRead()
		{
			string dir = Forms.TempDir();
			string plain = Path.Combine(dir, "plain.m3u"), badLength = Path.Combine(dir, "bad.m3u"), mix = Path.Combine(dir, "mix.m3u");
			File.WriteAllText(plain, "/music/a.mp3\n");
			// 2.5 is not a whole number of seconds, so the file is refused, just like a file
			// without #EXTM3U.
			File.WriteAllText(badLength, "#EXTM3U\n#EXTINF:2.5,A\n/music/a.mp3\n");
			File.WriteAllText(mix, "#EXTM3U\n#EXTINF:215,A\n/music/a.mp3\n");
			Assert.Null(new M3UManager().loadEntriesFrom(plain));
			Assert.Null(new M3UManager().loadEntriesFrom(badLength));
			Assert.Null(new B4SManager().loadEntriesFrom("data/invalid.b4s"));
			using (veeXChangeCenter f = new veeXChangeCenter())
			{
				Assert.False((bool)Forms.Call(f, "readFile", plain));
				Assert.Equal(plain + " cannot be loaded", Forms.Get<StatusBarPanel>(f, "sbMsg").Text);
				ReadThroughForm(f, mix);
				// notes.txt is never written. This failed read also clears the entries that the
				// previous read loaded.
				Assert.False((bool)Forms.Call(f, "readFile", Path.Combine(dir, "notes.txt")));
				Assert.Null(Forms.Get<PlaylistEntries>(f, "loadedEntries"));
			}
		}

		[Fact]
		public void WritersKeepAnExistingTargetWithoutOverwrite()
		{
			PlaylistEntries entries = new PlaylistEntries();
			entries.addEntry("/music/a.mp3", "A", 1000);
			foreach (PlaylistWriter w in new PlaylistWriter[] { new B4SManager(), new M3UManager() })
			{
				string target = Path.Combine(Forms.TempDir(), "kept." + w.getExtension());
				File.WriteAllText(target, "old");
				w.setEntries(entries);
				// Passing false turns overwriting off, so the call fails and the old text stays.
				Assert.False(w.saveEntriesTo(target, false));
				Assert.Equal("old", File.ReadAllText(target));
			}
		}
	}
}
