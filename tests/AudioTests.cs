using System.IO;
using System.Linq;
using SdlDotNet.Audio;
using Xunit;

public class AudioTests : TestSetup
{
	public AudioTests()
	{
		HiddenStrings.Seed(1220742925, ".ogg");
		HiddenStrings.Seed(1220743037, ".wav");
		HiddenStrings.Seed(1220743162, ".mp3");
		HiddenStrings.Seed(1220742912, ".mid");
		HiddenStrings.Seed(1220748008, "/");
		HiddenStrings.Seed(1220742341, ".part");
		MusicPlayer.Stop();
	}

	/// <summary>
	/// A music file that lasts the given milliseconds in the audio stand-in.
	/// </summary>
	private static void Music(string name, int milliseconds)
	{
		File.WriteAllBytes(AppPaths.MusicPath + name, new byte[NativeAudio.BytesPerSecond / 1000 * milliseconds]);
	}

	[Fact]
	public void PlayLoadsAFileFromTheMusicFolderAndStopsForAMissingOne()
	{
		Music("a.ogg", 10);
		MusicPlayback.Play("a", 2);
		Assert.True(MusicPlayer.IsPlaying);
		Assert.Equal(AppPaths.MusicPath + "a.ogg", MusicPlayer.CurrentMusic.FileName);
		Assert.Equal(2, MusicPlayer.RepeatCount);
		Assert.Equal("a.ogg", MusicPlayback.CurrentTrack);

		MusicPlayback.Play("missing.ogg", 1);
		Assert.False(MusicPlayer.IsPlaying);
		Assert.Null(MusicPlayback.CurrentTrack);
	}

	[Fact]
	public void PlayFileHonoursForceAndTheRepeatCount()
	{
		Music("b.ogg", 10);
		MusicPlayback.PlayFile(AppPaths.MusicPath + "b.ogg", 3, false, true);
		Assert.Equal(3, MusicPlayer.RepeatCount);
		MusicPlayback.PlayFile(AppPaths.MusicPath + "b.ogg", -1, false, false);
		Assert.Equal(-1, MusicPlayer.RepeatCount);

		File.WriteAllText(Path.Combine(Root, "settings.xml"), "<Options><Music>False</Music></Options>");
		MusicPlayback.PlayFile(AppPaths.MusicPath + "b.ogg", 0, true, false);
		Assert.True(MusicPlayer.IsPlaying);
		MusicPlayback.PlayFile(AppPaths.MusicPath + "b.ogg", 0, false, false);
		Assert.False(MusicPlayer.IsPlaying);
	}

	[Fact]
	public void FadeOutIsSkippedWhileFading()
	{
		Music("c.ogg", 10);
		MusicPlayback.Play("c.ogg", 0);
		MusicPlayback.FadeOut(60000);
		MusicPlayback.FadeOut(1);
		System.Threading.Thread.Sleep(30);
		Assert.True(MusicPlayer.IsFading);
		Assert.True(MusicPlayer.IsPlaying);
	}

	[Fact]
	public void FileNamesAreResolvedAsTheCommentsSay()
	{
		Music("d.ogg", 10);
		Music("e.mid", 10);
		Music("e.ogg", 10);
		Assert.Equal("d.ogg", MusicPlayback.ResolveFileName(AppPaths.MusicPath, "d.wav"));
		Assert.Equal("x.wav", MusicPlayback.ResolveFileName(AppPaths.MusicPath, "x.wav"));
		Assert.Equal(AppPaths.MusicPath + "e.ogg", MusicPlayback.FindFileWithExtension(AppPaths.MusicPath, "e"));
		Assert.Null(MusicPlayback.FindFileWithExtension(AppPaths.MusicPath, "f"));
	}

	[Fact]
	public void SoundsPlayOnlyWhenSoundIsOn()
	{
		File.WriteAllText(AppPaths.SoundPath + "hit.ogg", "x");
		MusicPlayback.PlaySound("hit");
		Assert.Equal(AppPaths.SoundPath + "hit.ogg", Sound.LastPlayed);
		File.WriteAllText(AppPaths.SoundPath + "miss.ogg", "x");
		File.WriteAllText(Path.Combine(Root, "settings.xml"), "<Options><Sound>False</Sound></Options>");
		MusicPlayback.PlaySound("miss");
		Assert.Equal(AppPaths.SoundPath + "hit.ogg", Sound.LastPlayed);
	}

	private static NativeAudio.Stream[] Streams(string file)
	{
		return NativeAudio.Opened().Where(s => s.Source == AppPaths.MusicPath + file).ToArray();
	}

	[Fact]
	public void NotifierPlaysOnceOrRepeatsAndStopEndsIt()
	{
		Music("once.ogg", 20);
		Music("loop.ogg", 20);
		using (Notifier notifier = new Notifier())
		{
			notifier.Play("once", 1);
			Ui.WaitFor(() => Streams("once.ogg").Length == 1 && Streams("once.ogg")[0].Freed);
			System.Threading.Thread.Sleep(700);
			Assert.Single(Streams("once.ogg"));

			notifier.Play("loop");
			Ui.WaitFor(() => Streams("loop.ogg").Length >= 2);
			Assert.True(Streams("loop.ogg").Length >= 2);
			Assert.Equal(AppPaths.MusicPath + "loop.ogg", notifier.CurrentFile);

			notifier.Stop();
			int count = Streams("loop.ogg").Length;
			Assert.True(Streams("loop.ogg").All(s => s.Freed));
			System.Threading.Thread.Sleep(700);
			Assert.Equal(count, Streams("loop.ogg").Length);
		}
	}

	[Fact]
	public void CueFadesAndRemembersTheTrackThatResetPlays()
	{
		Music("first.ogg", 60000);
		Music("second.ogg", 60000);
		using (Notifier notifier = new Notifier())
		{
			notifier.Play("first");
			Ui.WaitFor(() => Streams("first.ogg").Any(s => s.Playing));
			notifier.Cue("second.ogg", 100);
			Assert.Equal("second.ogg", notifier.RequestedName);
			Assert.True(notifier.SeekPosition >= Globals.GetTick());
			System.Threading.Thread.Sleep(150);
			Assert.Equal(0f, Streams("first.ogg")[0].Volume);

			notifier.Reset();
			Ui.WaitFor(() => Streams("second.ogg").Any(s => s.Playing));
			Assert.True(Streams("first.ogg")[0].Freed);
			Assert.Null(notifier.RequestedName);
			Assert.Equal(0, notifier.SeekPosition);
			notifier.Stop();
		}
	}

	[Fact]
	public void OpenHandleStreamsIntoTheCacheFileAndLeavesNoFileOnFailure()
	{
		string source = Path.Combine(Root, "remote") + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(source);
		byte[] data = Enumerable.Range(0, 10000).Select(i => (byte)i).ToArray();
		File.WriteAllBytes(source + "song.ogg", data);
		using (Notifier notifier = new Notifier())
		{
			System.IntPtr handle = notifier.OpenHandle(source + "song.ogg", AppPaths.MusicPath);
			Assert.True(handle != System.IntPtr.Zero);
			NativeAudio.big(handle, false);
			Ui.WaitFor(() => File.Exists(AppPaths.MusicPath + "song.ogg") && !File.Exists(AppPaths.MusicPath + "song.ogg.part"));
			Assert.Equal(data, File.ReadAllBytes(AppPaths.MusicPath + "song.ogg"));
			Assert.False(File.Exists(AppPaths.MusicPath + "song.ogg.part"));

			Assert.True(notifier.OpenHandle(source + "none.ogg", AppPaths.MusicPath) == System.IntPtr.Zero);
			Assert.Empty(Directory.GetFiles(AppPaths.MusicPath, "none*"));
		}
	}
}
