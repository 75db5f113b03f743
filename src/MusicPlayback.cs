using System.Text;
using System.Windows.Forms;
using SdlDotNet.Audio;
using System.IO;

/// <summary>
/// Handler for sounds and music.
/// </summary>
internal sealed class MusicPlayback
{
    /// <summary>
    /// Static, so it is shared by every caller. Play(string, int) and PlayFile both store the full
    /// path.
    /// </summary>
    private static string currentTrack;

    public MusicPlayback()
    {
    }

    public static string CurrentTrack => currentTrack;

    /// <summary>
    /// Gets or sets the music volume.
    /// </summary>
    /// <value>The music volume.</value>
    public static int Volume
    {
        get { return MusicPlayer.Volume; }
        set { MusicPlayer.Volume = value; }
    }

    /// <summary>
    /// Plays the loaded music fading in.
    /// </summary>
    /// <param name="repeatCount">The repeat count.</param>
    /// <param name="milliseconds">The milliseconds.</param>
    public static void FadeIn(int repeatCount, int milliseconds)
    {
        MusicPlayer.FadeIn(repeatCount, milliseconds);
    }

    /// <summary>
    /// Plays the loaded music fading in from a position.
    /// </summary>
    /// <param name="repeatCount">The repeat count.</param>
    /// <param name="milliseconds">The milliseconds.</param>
    /// <param name="position">The start position.</param>
    public static void FadeInAt(int repeatCount, int milliseconds, int position)
    {
        MusicPlayer.FadeInPosition(repeatCount, milliseconds, position);
    }

    /// <summary>
    /// Indicates where music is paused or not.
    /// </summary>
    /// <value><c>true</c> if this instance is paused; otherwise, <c>false</c>.</value>
    public static bool IsPaused
    {
        get { return MusicPlayer.IsPaused; }
    }

    /// <summary>
    /// Stops music fading out.
    /// </summary>
    /// <param name="milliseconds">The milliseconds.</param>
    public static void FadeOut(int milliseconds)
    {
        // Skipped while already fading, so a second call does not restart the fade.
        if (!MusicPlayer.IsFading && MusicPlayer.IsPlaying)
            MusicPlayer.Fadeout(milliseconds);
    }

    /// <summary>
    /// Pauses current music playing.
    /// </summary>
    public static void Pause()
    {
        if (MusicPlayer.IsPlaying)
            MusicPlayer.Pause();
    }

    /// <summary>
    /// Plays a ciertain music file.
    /// </summary>
    /// <param name="file">Music file to play.</param>
    public static void Play(string file)
    {
        // A repeat count of -1 leads PlayFile to Play(true).
        PlayMusic(file, -1, false, true);
    }

    /// <summary>
    /// Plays a ciertain music file.
    /// </summary>
    /// <param name="file">Music file to play.</param>
    public static void Play(string file, int repeatCount)
    {
        file = ResolveFileName(AppPaths.MusicPath, file);

        if (AppPaths.MusicPath + file != currentTrack || !MusicPlayer.IsPlaying)
        {
            StopMusic();
            // The current music stops even when the new file turns out to be missing.
            if (StorageHelper.FileExists(AppPaths.MusicPath + file))
            {
                MusicPlayer.Load(new Music(AppPaths.MusicPath + file));
                MusicPlayer.Play(repeatCount);
                currentTrack = AppPaths.MusicPath + file;
            }
        }
    }
    
    /// <summary>
    /// Plays a ciertain music file.
    /// </summary>
    /// <param name="file">Music file to play.</param>
    public static void PlayMusic(string file, int repeatCount, bool force, bool doCheck)
    {
        if (!string.IsNullOrEmpty(file))
            PlayFile(AppPaths.MusicPath + ResolveFileName(AppPaths.MusicPath, file), repeatCount, force, doCheck);
    }

    public static void PlayFile(string file, int repeatCount, bool force, bool doCheck)
    {
        // Unless forced, the current music stops when OptionStore.IsMusicOn() is false.
        if (!force && !OptionStore.IsMusicOn())
        {
            StopMusic();
            return;
        }

        if (string.IsNullOrEmpty(file))
            return;

        // Rebuilds the path from its folder and the name resolved within that folder.
        file = Path.GetDirectoryName(file) + StringTable.GetString(1220748008) + ResolveFileName(Path.GetDirectoryName(file) + StringTable.GetString(1220748008), Path.GetFileName(file));

        if (doCheck && currentTrack == file && MusicPlayer.IsPlaying)
            return;

        if (StorageHelper.FileExists(file))
        {
            StopMusic();
            MusicPlayer.Load(new Music(file));
            // Counts of 0 and above go to Play(int); -1 and below go to Play(true).
            if (repeatCount > -1)
                MusicPlayer.Play(repeatCount);
            else
                MusicPlayer.Play(true);
            currentTrack = file;
        }
    }

    public static void PlaySound(string file)
    {
        // Effects play only when OptionStore.IsSoundOn() is true. A missing file is ignored without
        // error.
        if (OptionStore.IsSoundOn())
        {
            file = ResolveFileName(AppPaths.SoundPath, file);
            if (StorageHelper.FileExists(AppPaths.SoundPath + file))
            {
                Sound snd = new Sound(AppPaths.SoundPath + file);
                snd.Play();
            }
        }
    }

    /// <summary>
    /// Resumes the current playing music.
    /// </summary>
    public static void Resume()
    {
        if (MusicPlayer.IsPaused)
            MusicPlayer.Resume();
    }

    public static void SetPosition(double seek)
    {
        MusicPlayer.Position(seek);
    }

    /// <summary>
    /// Stops all music.
    /// </summary>
    public static void StopMusic()
    {
        // currentTrack is cleared only when something was playing.
        if (MusicPlayer.IsPlaying)
        {
            MusicPlayer.Stop();
            currentTrack = null;
        }
    }

    /// <summary>
    /// Deciphers the sound file and returns the actual file name.
    /// </summary>
    /// <param name="soundFolder">The sound folder.</param>
    /// <param name="soundFile">The sound file.</param>
    /// <returns></returns>
    public static string ResolveFileName(string soundFolder, string soundFile)
    {
        // A name whose file is missing under both forms is returned as given, so the callers'
        // existence checks fail.
        if (File.Exists(soundFolder + soundFile))
            return soundFile;

        if (File.Exists(soundFolder + Path.ChangeExtension(soundFile, StringTable.GetString(1220742925))))
            return Path.ChangeExtension(soundFile, StringTable.GetString(1220742925));

        return soundFile;
    }

    public static string FindFileWithExtension(string soundFolder, string musicFile)
    {
        // The first extension found wins. Returns the full path, or null when none exists.
        string[] ext = { StringTable.GetString(1220743162), StringTable.GetString(1220742925), StringTable.GetString(1220742912) };
        for (int i = 0; i < ext.Length; i++)
        {
            if (File.Exists(soundFolder + musicFile + ext[i]))
                return soundFolder + musicFile + ext[i];
        }
        return null;
    }

    public static void Placeholder()
    {

    }

    public static bool IsAvailable(string music)
    {
        // Uses the same name resolution as playback, so the answer matches what Play would find.
        string fullMusicPath = ResolveFileName(AppPaths.MusicPath, music);

        return StorageHelper.FileExists(AppPaths.MusicPath + fullMusicPath);
    }
}
