/*
 * Holds one static PlayerBase shared by all callers, which CreatePlayer sets to a new
 * NativeAudioPlayer.
 */
using PMU.Sockets;
using System.Windows.Forms;

internal sealed class GameHost
{
    private static PlayerBase player;

    public GameHost()
    {
    }

    public static PlayerBase Player
    {
        get {
            return GameHost.player;
        }
    }

    public static void CreatePlayer()
    {
        GameHost.player = new NativeAudioPlayer();
    }

    /// <summary>
    /// CreatePlayer must run first, since player is null until then; Player still returns the
    /// disposed object afterwards.
    /// </summary>
    public static void DisposePlayer()
    {
        GameHost.player.Dispose();
    }
}
