using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Where a running story block is: the index of its step, the step after it, the NPCs of the
/// scene, and whether it waits for the signal (a click, Resume, or the end of the run) to go on.
/// </summary>
internal sealed class Cursor
{
	private readonly ManualResetEvent signal;
	private int index;
	private SceneStep nextStep;
	private bool waiting;
	private volatile bool ended;

	public Cursor(ManualResetEvent signal)
	{
		this.signal = signal;
	}

	public bool IsWaiting()
	{
		return waiting;
	}

	public void SetWaiting(bool value)
	{
		waiting = value;
	}

	/// <summary>
	/// The index of the step that runs.
	/// </summary>
	public int GetIndex()
	{
		return index;
	}

	public void SetIndex(int value)
	{
		index = value;
	}

	/// <summary>
	/// Takes the step after the one that runs, or null after the last.
	/// </summary>
	public void SetNextStep(SceneStep value)
	{
		nextStep = value;
	}

	/// <summary>
	/// The NPCs of the scene on the game screen.
	/// </summary>
	public List<SceneNpc> GetNpcs()
	{
		return ScreenManager.GetGameScreen().GetNpcs();
	}

	/// <summary>
	/// Goes on to the next step: while waiting, only once the signal is given after this call, or
	/// the run has ended.
	/// </summary>
	public void Next()
	{
		if (waiting)
		{
			signal.Reset();
			while (!ended && !signal.WaitOne(50))
			{
			}
		}
	}

	/// <summary>
	/// Gives the signal, so a step waiting in Next goes on.
	/// </summary>
	public void Resume()
	{
		signal.Set();
	}

	/// <summary>
	/// Ends the run: nothing waits any more.
	/// </summary>
	public void End()
	{
		ended = true;
		signal.Set();
	}
}
