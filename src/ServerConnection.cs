using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Stand-in for the connection to the game's server, which is not part of this program: each
/// request and packet the client sends is kept, in order, and appended to server.log in the run
/// folder. The start of a session is answered with the packets of the run folder's server.txt,
/// one a line, fields separated by '|', the header first.
/// </summary>
internal static class ServerConnection
{
	public static readonly List<string> Requests = new List<string>();

	public static readonly List<PMU.Sockets.TcpPacket> Packets = new List<PMU.Sockets.TcpPacket>();

	/// <summary>
	/// The packets the server sent, each split into its fields, until the client handles them.
	/// </summary>
	public static readonly ConcurrentQueue<string[]> Received = new ConcurrentQueue<string[]>();

	/// <summary>
	/// Passes on a text the player copied.
	/// </summary>
	public static void SendCopiedText(string text)
	{
		Request("SendCopiedText " + text);
	}

	public static void PlayItem(int id)
	{
		Request("PlayItem " + id);
	}

	public static void EditItem(int id)
	{
		Request("EditItem " + id);
	}

	public static void DeleteItem(int id)
	{
		Request("DeleteItem " + id);
	}

	public static void SendPacket(PMU.Sockets.TcpPacket packet)
	{
		lock (Requests)
		{
			Packets.Add(packet);
			Log("packet " + packet.Header);
		}
	}

	/// <summary>
	/// Tells which step of a story runs.
	/// </summary>
	public static void SendStoryStep(int step)
	{
		Request("SendStoryStep " + step);
	}

	/// <summary>
	/// Tells that a story has ended.
	/// </summary>
	public static void SendStoryEnd()
	{
		Request("SendStoryEnd");
	}

	public static void NotifyNoticeOpened()
	{
		Request("NotifyNoticeOpened");
	}

	public static void NotifyReportOpened()
	{
		Request("NotifyReportOpened");
	}

	/// <summary>
	/// The game type of the session: 1, 2 or 3, by the slot it was started from.
	/// </summary>
	public static int GameType { get; private set; }

	public static void SetGameType(int type)
	{
		GameType = type;
		Request("SetGameType " + type);
		string answer = AppPaths.StartPath + "server.txt";
		if (File.Exists(answer))
		{
			foreach (string line in File.ReadAllLines(answer))
			{
				if (line.Length > 0)
				{
					Received.Enqueue(line.Split('|'));
				}
			}
		}
	}

	/// <summary>
	/// Writes the session's game type to the slot's save file.
	/// </summary>
	public static void SaveGame(int slot)
	{
		Directory.CreateDirectory(AppPaths.StartPath + "Saves");
		File.WriteAllText(SavePath(slot), GameType.ToString());
		Request("SaveGame " + slot);
	}

	/// <summary>
	/// The name of the slot's save file, or null while the slot has none.
	/// </summary>
	public static string SaveFileName(int slot)
	{
		return File.Exists(SavePath(slot)) ? Path.GetFileName(SavePath(slot)) : null;
	}

	private static string SavePath(int slot)
	{
		return AppPaths.StartPath + "Saves" + Path.DirectorySeparatorChar + "slot" + slot + ".sav";
	}

	private static void Request(string request)
	{
		lock (Requests)
		{
			Requests.Add(request);
			Log(request);
		}
	}

	private static void Log(string line)
	{
		File.AppendAllText(AppPaths.StartPath + "server.log", line + System.Environment.NewLine);
	}
}
