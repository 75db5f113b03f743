using System;

/// <summary>
/// The program's audio player, as GameHost hands it out.
/// </summary>
public interface PlayerBase : IDisposable
{
	void Play(string file);

	void PlayInBackground(string file, int loopCount, bool force, bool checkPositionEquality);

	void Stop();

	void LoadMessageBox();
}
