/*
 * Tests MusicPlayback, MusicPlayer, Sound and NativeAudioPlayer by writing files of zeros into
 * AppPaths.MusicPath and AppPaths.SoundPath, then checking the player state and the streams
 * NativeAudio has opened. Music and sound are switched off by writing a settings.xml into Root.
 * The constructor seeds the string table with tokens for these ids, so extension lookups have
 * something to match. It also stops any music first, so each test starts silent.
 */
using System.IO;
using System.Linq;
using SdlDotNet.Audio;
using Xunit;

public class AudioTests : TestSetup
{
	public AudioTests()
	{
		HiddenStrings.Seed(1220742925, ".tok7");
		HiddenStrings.Seed(1220743037, ".tok8");
		HiddenStrings.Seed(1220743162, ".tok9");
		HiddenStrings.Seed(1220742912, ".tok10");
		HiddenStrings.Seed(1220748008, "//");
		HiddenStrings.Seed(1220742341, "tok11");
		MusicPlayer.Stop();
	}

	/// <summary>
	/// A music file that lasts the given milliseconds in the audio stand-in.
	/// </summary>
	private static void Music(string name, int milliseconds)
	{
		// The division runs before the multiplication, so the length is whole bytes per
		// millisecond times the duration; any remainder of BytesPerSecond over 1000 is dropped.
		File.WriteAllBytes(AppPaths.MusicPath + name, new byte[NativeAudio.BytesPerSecond / 1000 * milliseconds]);
	}

	[Fact]
	public void PlayLoadsAFileFromTheMusicFolderAndStopsForAMissingOne()
	{
		Music("a.tok7", 10);
		// With no extension given, the name is matched to a.tok7 in the music folder.
		MusicPlayback.Play("a", 2);
		Assert.True(MusicPlayer.IsPlaying);
		Assert.Equal(AppPaths.MusicPath + "a.tok7", MusicPlayer.CurrentMusic.FileName);
		Assert.Equal(2, MusicPlayer.RepeatCount);
		Assert.Equal(AppPaths.MusicPath + "a.tok7", MusicPlayback.CurrentTrack);

		// A file that cannot be found stops what was playing and clears CurrentTrack; it does not
		// keep the old track.
		MusicPlayback.Play("missing.tok7", 1);
		Assert.False(MusicPlayer.IsPlaying);
		Assert.Null(MusicPlayback.CurrentTrack);
	}

	[Fact]
	public void PlayFileHonoursForceAndTheRepeatCount()
	{
		Music("b.tok7", 10);
		MusicPlayback.PlayFile(AppPaths.MusicPath + "b.tok7", 3, false, true);
		Assert.Equal(3, MusicPlayer.RepeatCount);
		// A second call on the same file still replaces the repeat count.
		MusicPlayback.PlayFile(AppPaths.MusicPath + "b.tok7", -1, false, false);
		Assert.Equal(-1, MusicPlayer.RepeatCount);

		File.WriteAllText(Path.Combine(Root, "settings.xml"), "<Options><Music>False</Music></Options>");
		// With music switched off in the settings, the third argument set to true still plays;
		// without it, the next call stops playback.
		MusicPlayback.PlayFile(AppPaths.MusicPath + "b.tok7", 0, true, false);
		Assert.True(MusicPlayer.IsPlaying);
		MusicPlayback.PlayFile(AppPaths.MusicPath + "b.tok7", 0, false, false);
		Assert.False(MusicPlayer.IsPlaying);
	}

	[Fact]
	public void FadeOutIsSkippedWhileFading()
	{
		Music("c.tok7", 10);
		MusicPlayback.Play("c.tok7", 0);
		// The first fade is long enough to outlast the test, so the one-millisecond fade after it
		// is ignored; 30 ms later the music is still fading and playing.
		MusicPlayback.FadeOut(60000);
		MusicPlayback.FadeOut(1);
		System.Threading.Thread.Sleep(30);
		Assert.True(MusicPlayer.IsFading);
		Assert.True(MusicPlayer.IsPlaying);

		// Music that ends on its own plays again when it is asked for again.
		MusicPlayer.Fadeout(0);
		MusicPlayback.Play("c.tok7", 0);
		Assert.True(MusicPlayer.IsPlaying);
		MusicPlayback.PlayFile(AppPaths.MusicPath + "c.tok7", 0, false, false);
		MusicPlayer.Fadeout(0);
		// After the music was ended by hand, a call with the last flag set starts it again.
		MusicPlayback.PlayFile(AppPaths.MusicPath + "c.tok7", 0, false, true);
		Assert.True(MusicPlayer.IsPlaying);
	}

	[Fact]
	public void FileNamesAreResolvedAsTheCommentsSay()
	{
		Music("d.tok7", 10);
		Music("e.tok10", 10);
		Music("e.tok7", 10);
		// A requested extension that is absent is replaced by the one on disk; a name with no file
		// at all comes back unchanged.
		Assert.Equal("d.tok7", MusicPlayback.ResolveFileName(AppPaths.MusicPath, "d.tok8"));
		Assert.Equal("x.tok8", MusicPlayback.ResolveFileName(AppPaths.MusicPath, "x.tok8"));
		// The result is a full path; when both e.tok10 and e.tok7 exist, .tok7 is returned, and a
		// name with no file gives null.
		Assert.Equal(AppPaths.MusicPath + "e.tok7", MusicPlayback.FindFileWithExtension(AppPaths.MusicPath, "e"));
		Assert.Null(MusicPlayback.FindFileWithExtension(AppPaths.MusicPath, "f"));
	}

	[Fact]
	public void SoundsPlayOnlyWhenSoundIsOn()
	{
		File.WriteAllText(AppPaths.SoundPath + "hit.tok7", "x");
		MusicPlayback.PlaySound("hit");
		Assert.Equal(AppPaths.SoundPath + "hit.tok7", Sound.LastPlayed);
		File.WriteAllText(AppPaths.SoundPath + "miss.tok7", "x");
		File.WriteAllText(Path.Combine(Root, "settings.xml"), "<Options><Sound>False</Sound></Options>");
		MusicPlayback.PlaySound("miss");
		// With sound off, LastPlayed still names the earlier hit file, so the miss was never
		// played.
		Assert.Equal(AppPaths.SoundPath + "hit.tok7", Sound.LastPlayed);
	}

	private static NativeAudio.Stream[] Streams(string file)
	{
		// Opened() keeps freed streams too, so the length counts every pass ever started on that
		// file.
		return NativeAudio.Opened().Where(s => s.Source == AppPaths.MusicPath + file).ToArray();
	}

	[Fact]
	public void NativePlayerPlaysOnceOrRepeatsAndStopEndsIt()
	{
		Music("once.tok7", 20);
		Music("loop.tok7", 20);
		using (NativeAudioPlayer player = new NativeAudioPlayer())
		{
			player.Play("once", 1);
			// One requested pass opens one stream and frees it at the end; the 700 ms wait shows
			// that no replay follows.
			Ui.WaitFor(() => Streams("once.tok7").Length == 1 && Streams("once.tok7")[0].Freed);
			System.Threading.Thread.Sleep(700);
			Assert.Single(Streams("once.tok7"));
			player.Play("once", 2);
			// A count of 2 opens two more streams, so the total for the file is three.
			Ui.WaitFor(() => Streams("once.tok7").Length == 3 && Streams("once.tok7")[2].Freed);
			System.Threading.Thread.Sleep(700);
			Assert.Equal(3, Streams("once.tok7").Length);

			player.Play("loop");
			// Without a count the file keeps reopening, so at least two streams appear.
			Ui.WaitFor(() => Streams("loop.tok7").Length >= 2);
			Assert.True(Streams("loop.tok7").Length >= 2);
			Assert.Equal(AppPaths.MusicPath + "loop.tok7", player.CurrentFile);

			player.Stop();
			int count = Streams("loop.tok7").Length;
			// Stop frees every stream at once, and no new stream opens afterwards.
			Assert.True(Streams("loop.tok7").All(s => s.Freed));
			System.Threading.Thread.Sleep(700);
			Assert.Equal(count, Streams("loop.tok7").Length);

			File.WriteAllText(Path.Combine(Root, "settings.xml"), "<Options><Music>False</Music></Options>");
			player.Play("loop");
			player.PlayInBackground("once", -1, true, true);
			Ui.WaitFor(() => Streams("once.tok7").Length == 4);
			Assert.Equal(4, Streams("once.tok7").Length);
			// With music off, the unforced Play of loop opens nothing, while the forced background
			// call opens one more stream of once.
			Assert.Equal(count, Streams("loop.tok7").Length);
			player.Stop();
			// A pass already under way ends by itself and its replay, unforced, finds the music off:
			// both are over before this test's folder goes.
			System.Threading.Thread.Sleep(1000);
			Assert.Equal(4, Streams("once.tok7").Length);
		}
	}

	[Fact]
	public void NativePlayerReportsPlayingPausesResumesAndSeeks()
	{
		Music("long.tok7", 60000);
		using (NativeAudioPlayer player = new NativeAudioPlayer())
		{
			player.Play("long");
			Ui.WaitFor(() => player.IsPlaying);
			Assert.True(player.IsPlaying);
			NativeAudio.Stream stream = Streams("long.tok7")[0];
			// Seek takes a byte offset; 30 seconds of bytes is well inside the 60-second file.
			player.Seek(NativeAudio.BytesPerSecond * 30);
			Assert.True(stream.Position >= NativeAudio.BytesPerSecond * 30);
			Assert.Equal(1f, stream.Volume);

			for (int i = 0; i < 2; i++)
			{
				// PauseAllSounds blocks its caller until Resume, so it runs on its own thread. The
				// Join proves it returns once resumed, and the second round shows pausing works
				// again after a resume.
				System.Threading.Thread pausing = new System.Threading.Thread(player.PauseAllSounds) { IsBackground = true };
				pausing.Start();
				Ui.WaitFor(() => !stream.Playing);
				Assert.False(player.IsPlaying);
				player.Resume();
				Assert.True(pausing.Join(2000));
				Assert.True(stream.Playing);
			}
			player.Stop();
			Assert.False(player.IsPlaying);
		}
	}

	[Fact]
	public void CueFadesAndRemembersTheTrackThatResetPlays()
	{
		Music("first.tok7", 60000);
		Music("second.tok7", 60000);
		using (NativeAudioPlayer player = new NativeAudioPlayer())
		{
			player.Play("first");
			Ui.WaitFor(() => Streams("first.tok7").Any(s => s.Playing));
			// Cue records the requested name and a SeekPosition no earlier than the current tick,
			// and fades the playing track to volume 0 within about 150 ms.
			player.Cue("second.tok7", 100);
			Assert.Equal("second.tok7", player.RequestedName);
			Assert.True(player.SeekPosition >= Globals.GetTick());
			System.Threading.Thread.Sleep(150);
			Assert.Equal(0f, Streams("first.tok7")[0].Volume);

			// Reset starts the cued track, frees the old stream, and clears both RequestedName and
			// SeekPosition.
			player.Reset();
			Ui.WaitFor(() => Streams("second.tok7").Any(s => s.Playing));
			Assert.True(Streams("first.tok7")[0].Freed);
			Assert.Null(player.RequestedName);
			Assert.Equal(0, player.SeekPosition);
			player.Stop();
		}
	}

	[Fact]
	public void OpenHandleStreamsIntoTheCacheFileAndLeavesNoFileOnFailure()
	{
		string source = Path.Combine(Root, "remote") + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(source);
		// The cast wraps, so the bytes run 0 to 255 and repeat, e.g. index 256 gives 0.
		byte[] data = Enumerable.Range(0, 10000).Select(i => (byte)i).ToArray();
		File.WriteAllBytes(source + "song.tok7", data);
		using (NativeAudioPlayer player = new NativeAudioPlayer())
		{
			System.IntPtr handle = player.OpenHandle(source + "song.tok7", AppPaths.MusicPath);
			Assert.True(handle != System.IntPtr.Zero);
			NativeAudio.Play(handle, false);
			// While the copy is still under way, a file named with the tok11 suffix exists beside
			// the target; the wait ends once the full file is there and that one is gone.
			Ui.WaitFor(() => File.Exists(AppPaths.MusicPath + "song.tok7") && !File.Exists(AppPaths.MusicPath + "song.tok7tok11"));
			Assert.Equal(data, File.ReadAllBytes(AppPaths.MusicPath + "song.tok7"));
			Assert.False(File.Exists(AppPaths.MusicPath + "song.tok7tok11"));

			// A missing source gives a zero handle and leaves no partial file in the cache folder.
			Assert.True(player.OpenHandle(source + "none.tok7", AppPaths.MusicPath) == System.IntPtr.Zero);
			Assert.Empty(Directory.GetFiles(AppPaths.MusicPath, "none*"));
		}
	}
}
