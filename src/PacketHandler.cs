/*
 * Dispatches server packets, each an array of text fields with the header first, to the client
 * parts they update: the loaders, the player and party, the game screen's panels and NPC list, and
 * story scenes. HandleReceived drains the shared queue and passes each packet to Handle in arrival
 * order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Client.Logic.Enums;
using PMU.Core;

/// <summary>
/// The client's side of the server's packets: each goes, by its header, to the part of the client
/// it is for. What the server sent waits in ServerConnection.Received until the game screen's tick hands
/// it on.
/// </summary>
internal static class PacketHandler
{
	public static void HandleReceived()
	{
		string[] packet;
		// TryDequeue returns false once the queue is empty, so one call handles every packet
		// waiting at that moment.
		while (ServerConnection.Received.TryDequeue(out packet))
		{
			Handle(packet);
		}
	}

	public static void Handle(string[] packet)
	{
		GameScreen screen = ScreenManager.GetGameScreen();
		// A header that no case names falls through the switch, and the packet is dropped.
		switch (packet[0])
		{
			case "drawables":
				DrawableLoader.InitDrawables();
				DrawableLoader.Load(packet);
				break;
			case "slots":
				SlotLoader.InitSlots();
				SlotLoader.Load(packet);
				break;
			case "player":
				MyPlayer player = Player.GetMyPlayer();
				player.Name = packet[1];
				player.Status = packet[2];
				player.GuildName = packet[3];
				// Enum.Parse matches the field against the enum's names and throws on text it does
				// not know.
				player.Access = (AccessLevel)Enum.Parse(typeof(AccessLevel), packet[4]);
				player.SetX(packet[5].ToInt());
				player.SetY(packet[6].ToInt());
				player.Belly = packet[7].ToInt();
				player.MaxBelly = packet[8].ToInt();
				break;
			case "member":
				// Field 1 indexes the party of four, so it must be 0 to 3.
				TeamMember member = Player.GetInstance().GetMyPlayers()[packet[1].ToInt()];
				member.In = packet[2].ToBool();
				member.Sprite = packet[3].ToInt();
				member.Level = packet[4].ToInt();
				member.Gender = (Sex)Enum.Parse(typeof(Sex), packet[5]);
				member.Status = (PlayerStatus)Enum.Parse(typeof(PlayerStatus), packet[6]);
				member.Equipment = packet[7].ToInt();
				member.HP = packet[8].ToInt();
				member.MaxHP = packet[9].ToInt();
				member.Mana = packet[10].ToInt();
				screen.GetSlotPanel().ShowSlot(packet[1].ToInt());
				break;
			case "message":
				screen.GetMessagePanel().WriteMessage(packet[1], Color.WhiteSmoke);
				ScreenHost.UpdateMessageNetPanel();
				break;
			case "info":
				screen.GetInfoBar().SetAllValues(packet[1], packet[2], packet[3], packet[4], packet[5]);
				break;
			case "npc":
				SceneNpc npc = new SceneNpc(packet[1]);
				npc.SetX(packet[2].ToInt());
				npc.SetY(packet[3].ToInt());
				screen.GetNpcs().Add(npc);
				break;
			case "story":
				StoryBlock block = DrawableLoader.Drawables().GetDrawable(packet[1].ToInt());
				block.SetCommands(new List<SceneStep>());
				// From field 2, fields come in pairs of step name and parameters; for ...,
				// "MovePlayer", "3,4", "StopMusic" the second step gets empty parameters because
				// no field follows it.
				for (int i = 2; i < packet.Length; i += 2)
				{
					SceneStep step = NewStep((StoryAction)Enum.Parse(typeof(StoryAction), packet[i]));
					step.LoadParameters(i + 1 < packet.Length ? packet[i + 1] : "");
					block.AddCommand(step);
				}
				DrawableLoader.SetCurrent(block);
				SequenceRunner.Start(block, 0);
				break;
		}
	}

	private static SceneStep NewStep(StoryAction action)
	{
		switch (action)
		{
			case StoryAction.HidePlayers:
				return new HidePlayersAction();
			case StoryAction.MoveFNPC:
				return new MoveNpcAction();
			case StoryAction.MovePlayer:
				return new MovePlayerAction();
			case StoryAction.StopMusic:
				return new StopMusicAction();
			// Warp and any other action not listed above become a WarpAction.
			default:
				return new WarpAction();
		}
	}
}
