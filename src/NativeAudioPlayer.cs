using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Threading;
using PMU.Core;

/// <summary>
/// Handler for native audio playback.
/// </summary>
public sealed class NativeAudioPlayer : PlayerBase, IDisposable
{
    /// <summary>
    /// Playback polls this flag every 500 ms to end its wait early, and Playback(int) clears it
    /// before each pass.
    /// </summary>
    private bool stopRequested;
    private string currentFile;
    /// <summary>
    /// A repeatCount of -1 replays without end by starting a new background thread; other values
    /// are compared with playCount after each pass.
    /// </summary>
    private int playCount, repeatCount;
    private bool paused;
    /// <summary>
    /// PauseAllSounds waits on pauseEvent until Resume sets it. finishedEvent is set at the end of
    /// every Playback pass.
    /// </summary>
    private ManualResetEvent pauseEvent, finishedEvent;
    private Thread playbackThread;
    private Delegate callback;
    /// <summary>
    /// Zero means no stream is open. Stop and Playback release the stream and return this to zero.
    /// </summary>
    private nint streamHandle = IntPtr.Zero;
    /// <summary>
    /// Keyed by the string given to OpenHandle, which is the same key OnWrite reads back from
    /// native memory. Every access locks on handles.
    /// </summary>
    private ListPair<string, PlaybackHandle> handles = new ListPair<string, PlaybackHandle>();
    /// <summary>
    /// Monitor locks are re-entrant, so PlaySoundCore can reach OpenHandle while PlaySoundThread
    /// already holds this lock on the same thread.
    /// </summary>
    private object syncRoot = new object();
    private string requestedName;
    private int seekPosition = 0;

    /// <summary>
    /// Initializes a new instance of the <see cref="NativeAudioPlayer"/> class.
    /// </summary>
    public NativeAudioPlayer()
    {
        NativeAudio.Init(-1, 44100, 2, IntPtr.Zero, 0);
        NativeAudio.LoadPlugin(StringTable.GetString(1220742939));

        pauseEvent = new ManualResetEvent(false);
        finishedEvent = new ManualResetEvent(false);
    }

    /// <summary>
    /// Gets the file that is currently playing.
    /// </summary>
    public string CurrentFile => currentFile;

    /// <summary>
    /// Set by Cue and consumed, then cleared, by Reset.
    /// </summary>
    public string RequestedName
    {
        get { return requestedName; }
        set { requestedName = value; }
    }

    /// <summary>
    /// Cue stores Globals.GetTick() plus the fade length here: a value of 1000 with a 500 ms fade
    /// gives 1500. Reset sets it back to 0.
    /// </summary>
    public int SeekPosition
    {
        get { return seekPosition; }
        set { seekPosition = value; }
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources
    /// </summary>
    public void Dispose()
    {
        // Stop runs first so the open stream is released before the final native call.
        Stop();

        NativeAudio.Free();
    }

    /// <summary>
    /// Gets the current playing state
    /// </summary>
    public bool IsPlaying => NativeAudio.IsActive(streamHandle) == 1;

    /// <summary>
    /// Pause all playing sounds.
    /// </summary>
    public void PauseAllSounds()
    {
        if (!paused)
        {
            NativeAudio.Pause(streamHandle);
            pauseEvent.Reset();
            paused = true;
            pauseEvent.WaitOne();
        }
    }

    /// <summary>
    /// Fades the current sound and remembers the requested file.
    /// </summary>
    /// <param name="file">The requested file.</param>
    /// <param name="fadeLength">The fade length.</param>
    public void Cue(string file, int fadeLength)
    {
        // EndsWith is used because currentFile carries the AppPaths.MusicPath prefix, while file does
        // not.
        if (currentFile != null && currentFile.EndsWith(file)) return;
        // A cue that is already pending is not repeated.
        if (file == RequestedName) return;
        NativeAudio.SlideAttribute(streamHandle, 2, 0, (uint)fadeLength);
        RequestedName = file;
        SeekPosition = Globals.GetTick() + fadeLength;
    }

    /// <summary>
    /// Resumes the previous sound.
    /// </summary>
    public void Reset()
    {
        // Acts only when a Cue is pending. A loop count of -1 makes the cued track repeat without
        // end.
        string prevSound = RequestedName;
        if (prevSound != null)
        {
            Stop();
            Play(RequestedName, -1);
            RequestedName = null;
            SeekPosition = 0;
        }
    }

    /// <summary>
    /// Play sound file just one time
    /// </summary>
    /// <param name="file">sound file to play</param>
    public void Play(string file)
    {
        Play(file, -1);
    }

    public void Play(string file, int loopCount)
    {
        PlayInBackground(file, loopCount, false, true);
    }

    /// <summary>
    /// Playback blocks its thread in a polling loop, so it runs on a background thread that neither
    /// blocks the caller nor keeps the process alive.
    /// </summary>
    public void PlayInBackground(string file, int loopCount, bool force, bool checkPositionEquality)
    {
        Thread t = new Thread(PlaySoundThread);
        t.IsBackground = true;
        t.Start(new object[] { file, loopCount, force, checkPositionEquality });
    }

    private void PlaySoundThread(object data)
    {
        object[] datum = data as object[];
        string file = datum[0] as string;
        int loopCount = (int)datum[1];
        bool force = (bool)datum[2];
        bool checkPositionEquality = (bool)datum[3];
        // The extension may be rewritten here, before any comparison below.
        CheckSoundType(ref file);

        // Unless forced, any current track stops when OptionStore.IsMusicOn() is false.
        if (!force && !OptionStore.IsMusicOn())
        {
            Stop();
            return;
        }

        if (string.IsNullOrEmpty(file))
            return;

        if (checkPositionEquality)
        {
            //Make sure the sound to be played is different from the current one
            if (currentFile == (AppPaths.MusicPath + file))
                return;
        }

        // Stopping, opening and recording the thread happen under one lock, so two starting
        // threads cannot interleave these steps.
        lock (syncRoot)
        {
            Stop();

            PlaySoundCore(file);

            //Store the current thread so that it can be aborted if needed
            this.playbackThread = Thread.CurrentThread;
        }

        currentFile = AppPaths.MusicPath + file;

        // Blocks this thread until the pass ends or a stop is requested. playCount counts the passes
        // played, this first one included.
        playCount = 1;
        Playback(loopCount);
    }

    /// <summary>
    /// Stop all sounds
    /// </summary>
    public void Stop()
    {
        if (this.playbackThread != null)
        {
            if (streamHandle != IntPtr.Zero)
            {
                currentFile = null;

                // Entries sharing this stream get IntPtr.Zero through SetStream. OnWrite copies the
                // finished cache file only when GetStream() is non-zero.
                lock (handles)
                    for (int i = 0; i < handles.Count; i++)
                    {
                        if (handles.ValueByIndex(i).GetStream() == streamHandle)
                            handles.ValueByIndex(i).SetStream(IntPtr.Zero);
                    }
                NativeAudio.Stop(streamHandle);
                NativeAudio.FreeStream(streamHandle);
                streamHandle = IntPtr.Zero;
            }
            
            if (this.playbackThread != null)
            {
                this.playbackThread.Abort();

                this.playbackThread = null;
            }
        }
    }

    private bool DoesFileExist(string file)
    {
        return StorageHelper.FileExists(AppPaths.MusicPath + file);
    }

    /// <summary>
    /// Lookup order is the path as given, then the path under AppPaths.MusicPath. Otherwise the file is
    /// opened through OpenHandle, with AppPaths.MusicPath as the cache folder.
    /// </summary>
    private void PlaySoundCore(string file)
    {
        if (File.Exists(file))
        {
            streamHandle = NativeAudio.CreateFileStream(false, file, 0, 0, 0, 0, 0);
        }
        else if (DoesFileExist(file))
        {
            streamHandle = NativeAudio.CreateFileStream(false, AppPaths.MusicPath + file, 0, 0, 0, 0, 0);
        }
        else
        {
            streamHandle = OpenHandle(StringTable.GetString(1220742950) + file, AppPaths.MusicPath);
        }
    }

    /// <summary>
    /// Waits in 500 ms steps until the position reaches the length read at the start, or until
    /// stopRequested is set.
    /// </summary>
    private void Playback()
    {
        long length = NativeAudio.GetLength(streamHandle, 0);
        if (streamHandle != IntPtr.Zero)
        {
            NativeAudio.Play(streamHandle, false);

            while (NativeAudio.GetPosition(streamHandle, 0) < length && !stopRequested)
            {
                Thread.Sleep(500);

                if (stopRequested)
                    break;
            }
        }

        // The stream and the thread field are cleared before the repeat decision, so a restarted
        // thread finds no open stream; a further counted pass opens the track again on this thread.
        NativeAudio.Stop(streamHandle);
        NativeAudio.FreeStream(streamHandle);

        streamHandle = IntPtr.Zero;
        playbackThread = null;

        if (repeatCount == -1)
        {
            // The file name is passed without its folder because PlaySoundThread adds the prefix
            // again. The equality check is off because currentFile still names this track and
            // would make the new thread return at once.
            PlayInBackground(Path.GetFileName(currentFile), -1, false, false);
        }
        else
        {
            if (playCount < repeatCount)
            {
                playCount++;
                PlaySoundCore(Path.GetFileName(currentFile));
                playbackThread = Thread.CurrentThread;
                Playback(repeatCount);
            }
            else
            {
                // The last pass is over, so the same track can be asked for again.
                currentFile = null;
            }
        }

        //Prevent the garbage collector from destroying this object
        //until the music has completely stopped.
        GC.KeepAlive(this);

        finishedEvent.Set();
    }

    private void Playback(int times)
    {
        if (times != 0)
        {
            if (streamHandle != IntPtr.Zero)
            {
                repeatCount = times;
                stopRequested = false;
                    
                Playback();
            }
        }
    }

    /// <summary>
    /// Start playing back the previously paused sounds.
    /// </summary>
    public void Resume()
    {
        if (paused)
        {
            NativeAudio.Play(streamHandle, false);
            GC.KeepAlive(this);

            // Releases the thread blocked in PauseAllSounds.
            pauseEvent.Set();
            paused = false;
        }
    }

    /// <summary>
    /// Starts the background playback thread.
    /// </summary>
    private void InitializeThread()
    {
        // Starts a thread only when none is recorded.
        if (playbackThread == null)
        {
            playbackThread = new Thread(Playback);
            playbackThread.Name = StringTable.GetString(1220742999);
            playbackThread.IsBackground = true;
            playbackThread.Start();
        }
    }

    /// <summary>
    /// Shuffles the specified list.
    /// </summary>
    /// <param name="inputList">The list to shuffle.</param>
    /// <returns></returns>
    private List<string> ShuffleList(List<string> inputList)
    {
        Random randomNumber = new Random();
        List<string> outputList = new List<string>();
        int r = 0;
        for (int i = inputList.Count; i > 0; i--)
        {
            r = randomNumber.Next(0, inputList.Count);
            outputList.Add(inputList[r]); //add it to the new, random list
            inputList.RemoveAt(r);
        }

        return outputList;
    }

    /// <summary>
    /// A null or empty name is left unchanged. Any other name not ending in either string-table
    /// suffix gets its extension replaced by the first suffix.
    /// </summary>
    private void CheckSoundType(ref string file)
    {
        if (!string.IsNullOrEmpty(file) && !file.EndsWith(StringTable.GetString(1220742925)) && !file.EndsWith(StringTable.GetString(1220743037)))
            file = Path.ChangeExtension(file, StringTable.GetString(1220742925));
    }

    public void Seek(int value)
    {
        NativeAudio.SetPosition(streamHandle, value);
    }

    /// <summary>
    /// Preloads the notice sound that message boxes play.
    /// </summary>
    public void LoadMessageBox()
    {
        Preload(StringTable.GetString(1220749319));
    }

    public void Preload(string file)
    {
        // Runs only when OptionStore.IsSoundOn() is true, on a named background thread, so the caller is
        // not blocked.
        if (OptionStore.IsSoundOn())
        {
            Thread t = new Thread(PlayOGGSoundThread);
            t.IsBackground = true;
            t.Name = StringTable.GetString(1220743024);
            t.Start(Path.ChangeExtension(file, StringTable.GetString(1220742925)));
        }
    }

    /// <summary>
    /// Looks in the AppPaths.SoundPath folder first. Otherwise the file is opened through OpenHandle,
    /// with that folder as the cache.
    /// </summary>
    private void PlayOGGSoundThread(object data)
    {
        string file = data as string;
        IntPtr fhdl = IntPtr.Zero;
        if (DoesSoundFileExist(file))
        {
            fhdl = NativeAudio.CreateFileStream(false, AppPaths.SoundPath + file, 0, 0, 0, 0, 0);
        }
        else
        {
            fhdl = OpenHandle(StringTable.GetString(1220742298) + file, AppPaths.SoundPath);
        }

        PlaySoundSubCore(fhdl);
    }

    /// <summary>
    /// Blocks until the sound ends. No stop flag is checked, so the wait cannot be cut short.
    /// </summary>
    private void PlaySoundSubCore(IntPtr handle)
    {
        long length = 0L;

        if (handle != IntPtr.Zero)
        { 
            length = NativeAudio.GetLength(handle, 0);

            NativeAudio.Play(handle, false);

            while (NativeAudio.GetPosition(handle, 0) < length)
            {
                Thread.Sleep(500);
            }

            NativeAudio.Stop(handle);
            NativeAudio.FreeStream(handle);
        }

        //Prevent the garbage collector from destroying this object
        //until the sound has completely stopped.
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Returns the existing handle when the key is already present. Otherwise data is written to a
    /// temporary file next to the final path, and OnWrite copies it over the final path once done.
    /// </summary>
    public nint OpenHandle(string file, string path)
    {
        lock (syncRoot)
        {
            lock (handles)
            {
                if (handles.ContainsKey(file))
                {
                    return handles[file].GetStream();
                }
            }

            PlaybackHandle SndData = new PlaybackHandle();
            SndData.SetPath(path + Path.GetFileName(file));

            SndData.SetFile(new FileStream(SndData.GetPath() + StringTable.GetString(1220742341), FileMode.Create, FileAccess.Write));
            // The callback instance stays referenced from handles for as long as native code may
            // call it.
            SndData.SetCallback(new WriteCallback(OnWrite));
            // The key goes to native code as an unmanaged UTF-16 copy. OnWrite reads it back with
            // PtrToStringUni and frees it on the final call.
            IntPtr handlePtr = Marshal.StringToHGlobalUni(file);
            lock (handles)
            {
                // Checked again because another thread may add the same key between the two locks.
                // In that case the callback is dropped and the key copy freed.
                if (!handles.ContainsKey(file))
                {
                    handles.Add(file, SndData);
                }
                else
                {
                    SndData.SetCallback(null);
                    if (handlePtr != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(handlePtr);
                        handlePtr = IntPtr.Zero;
                    }
                }
            }

            SndData.SetStream(NativeAudio.CreateUrlStream(file, 0, 0, SndData.GetCallback(), handlePtr));
            // On a failed open, the entry and the key memory are released, and the temporary file
            // is closed and deleted.
            if (SndData.GetStream() == IntPtr.Zero)
            {
                lock (handles)
                {
                    if (handles.ContainsKey(file))
                    {
                        handles.RemoveAtKey(file);
                    }

                    if (handlePtr != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(handlePtr);
                        handlePtr = IntPtr.Zero;
                    }
                }
                SndData.GetFile().Close();
                File.Delete(SndData.GetPath() + StringTable.GetString(1220742341));
                SndData.SetPath(null);
            }

            // IntPtr.Zero when the open failed.
            return SndData.GetStream();
        }
    }

    private bool DoesSoundFileExist(string file)
    {
        return StorageHelper.FileExists(AppPaths.SoundPath + file);
    }

    /// <summary>
    /// A positive length appends data. Zero ends the transfer: the key is freed, the file closed,
    /// the entry removed, and the temporary file copied to its final name and deleted. Negative
    /// lengths are ignored.
    /// </summary>
    public void OnWrite(IntPtr buffer, int length, IntPtr handle)
    {
        try
        {
            PlaybackHandle SndData = null;
            string strHandle = Marshal.PtrToStringUni(handle);
            lock (handles)
            {
                if (handles.ContainsKey(strHandle))
                {
                    SndData = handles[strHandle];
                }
            }

            if (SndData != null)
            {
                if (length > 0)
                {
                    // FileStream.Write needs a managed array, so the native buffer is copied out
                    // first.
                    byte[] data = new byte[length];
                    Marshal.Copy(buffer, data, 0, length);

                    SndData.GetFile().Write(data, 0, length);
                }
                else if (length == 0)
                {
                    Marshal.FreeHGlobal(handle);

                    SndData.GetFile().Close();

                    lock (handles)
                    {
                        if (handles.ContainsKey(strHandle))
                        {
                            handles.RemoveAtKey(strHandle);
                        }
                    }

                    if (SndData.GetStream() != IntPtr.Zero)
                    {
                        File.Copy(
                            SndData.GetPath() + StringTable.GetString(1220742341),
                            SndData.GetPath(), true);
                    }
                    File.Delete(SndData.GetPath() + StringTable.GetString(1220742341));
                }
            }
        }
        catch (Exception e)
        {
            // Only the message is kept; the type and stack of the original exception are not.
            throw new Exception(e.Message + StringTable.GetString(1220742360));
        }
    }

    public delegate void WriteCallback(IntPtr buffer, int length, IntPtr user);
}
