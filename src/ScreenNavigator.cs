/*
 * Static entry points that switch what the shared navigator panel from ScreenHost shows, usually
 * by replacing all of its children with one new panel. The Show methods keep the same order.
 * CanShowPanel refuses while the navigator reports an active child, EnsureVisible shows and
 * focuses a hidden navigator, ClearChildren frees the old children, AddChild inserts the new panel
 * and FocusChildByName sends keyboard input to it. The string given to each panel's constructor is
 * also the name used for focusing, so the two must stay equal. The Hide methods hand focus back to
 * the game screen when no child is active.
 */
using Client.Logic.Enums;

internal sealed class ScreenNavigator
{
	/// <summary>
	/// Adds three children rather than one and focuses the second. AddChild never marks a child
	/// active, so none of the three blocks later Show calls.
	/// </summary>
	public static void ShowHome()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new HomePanel(StringTable.GetString(1220751497)));
			ScreenHost.GetInstance().GetNavigator().AddChild(new OptionMenu(StringTable.GetString(1220751514)));
			ScreenHost.GetInstance().GetNavigator().AddChild(new PlayerInfoPanel(StringTable.GetString(1220751524)));
			// If no child's widget Name equals this string, focus stays null after ClearChildren,
			// and key events go to the first child, here the home panel.
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751514));
		}
	}

	/// <summary>
	/// Shares its panel name with ShowItemEditor and ShowItemAfterClearingPending. Only the
	/// ItemPanelMode differs, which is View here.
	/// </summary>
	public static void ShowItemView(int itemId)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new ItemPanel(StringTable.GetString(1220751536), ItemPanelMode.View, itemId));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751536));
		}
	}

	/// <summary>
	/// firstValue, secondValue and mode are passed to TargetPanel unchanged.
	/// </summary>
	public static void ShowTargetView(int firstValue, int secondValue, ItemPanelMode mode)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new TargetPanel(StringTable.GetString(1220751555), firstValue, secondValue, mode));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751555));
		}
	}

	public static void ShowOptions()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new OptionsPanel(StringTable.GetString(1220751592)));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751592));
		}
	}

	public static void ShowAbout()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new AboutPanel(StringTable.GetString(1220751615)));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751615));
		}
	}

	public static void ShowLogin()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new LoginPanel(StringTable.GetString(1220751373)));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751373));
		}
	}

	public static void ShowRegister()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new RegisterPanel(StringTable.GetString(1220751388)));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751388));
		}
	}

	public static void ShowProfile(ProfileData profile)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new ProfilePanel(StringTable.GetString(1220751405), profile, false));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751405));
		}
	}

	public static void ShowHelp()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new HelpPanel(StringTable.GetString(1220751413)));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751413));
		}
	}

	public static void ShowChat()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new ChatPanel(StringTable.GetString(1220751429)));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751429));
		}
	}

	/// <summary>
	/// items and listMode go to ItemListPanel as given, with no check in this method.
	/// </summary>
	public static void ShowItemList(ItemListEntry[] items, ItemListMode listMode)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new ItemListPanel(StringTable.GetString(1220751441), items, listMode));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751441));
		}
	}

	/// <summary>
	/// ShowDetail and ShowEditDetail take the same DetailData but build different panel types under
	/// different names.
	/// </summary>
	public static void ShowDetail(DetailData detail)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new DetailPanel(StringTable.GetString(1220751476), detail));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751476));
		}
	}

	public static void ShowEditDetail(DetailData detail)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new DetailEditPanel(StringTable.GetString(1220751771), detail));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751771));
		}
	}

	/// <summary>
	/// ShowNames, ShowGroups, ShowMessages and ShowAlerts differ only in the list panel type and
	/// its name. The entries array is passed through unchanged.
	/// </summary>
	public static void ShowNames(string[] entries)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new NameListPanel(StringTable.GetString(1220751802), entries));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751802));
		}
	}

	public static void ShowGroups(string[] entries)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new GroupListPanel(StringTable.GetString(1220751808), entries));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751808));
		}
	}

	public static void ShowMessages(string[] entries)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new MessageListPanel(StringTable.GetString(1220751826), entries));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751826));
		}
	}

	public static void ShowAlerts(string[] entries)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new AlertListPanel(StringTable.GetString(1220751871), entries));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751871));
		}
	}

	public static void ShowLeaderboard()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new LeaderboardPanel(StringTable.GetString(1220751620)));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751620));
		}
	}

	public static void ShowItemEditor(int itemId)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new ItemPanel(StringTable.GetString(1220751536), ItemPanelMode.Edit, itemId));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751536));
		}
	}

	/// <summary>
	/// Like ShowItemView, but it builds a report panel and also notifies the server.
	/// </summary>
	public static void ShowReport(int itemId)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new ReportPanel(StringTable.GetString(1220751633), itemId));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751633));
			// The server is notified only after the report panel is added and focused, and not at
			// all when CanShowPanel refuses.
			ServerConnection.NotifyReportOpened();
		}
	}

	public static void ShowPending()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new PendingPanel(StringTable.GetString(1220751655)));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751655));
		}
	}

	/// <summary>
	/// Removes the pending panel and its grouped widget if present, then shows a notice panel and
	/// tells the server that it opened.
	/// </summary>
	public static void ReplacePendingWithNotice(int noticeId)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			// The cast assumes any child under this name is a PendingPanel; another type there would throw.
			PendingPanel pending = (PendingPanel)ScreenHost.GetInstance().GetNavigator().FindChild(StringTable.GetString(1220751655));
			if (pending != null)
			{
				// SetGroupedWidgetVisible(false) is called on the pending child before its widgets are removed from
				// the panel.
				pending.SetGroupedWidgetVisible(false);
				// RemoveWidget is called by name on the navigator itself, separately from the
				// children list. Both the pending panel's name and its grouped widget's name are
				// removed.
				ScreenHost.GetInstance().GetNavigator().RemoveWidget(StringTable.GetString(1220751655));
				ScreenHost.GetInstance().GetNavigator().RemoveWidget(pending.GroupedWidget.Name);
				// Taking the pending child out with RemoveAt bypasses RemoveChild, so
				// FreeResources is not called for it, and the ClearChildren call below no longer
				// sees it.
				ScreenHost.GetInstance().GetNavigator().GetChildren().RemoveAt(ScreenHost.GetInstance().GetNavigator().GetChildren().IndexOf(pending));
			}
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new NoticePanel(StringTable.GetString(1220751692), noticeId));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751692));
			// Sent only when CanShowPanel allowed the switch.
			ServerConnection.NotifyNoticeOpened();
		}
	}

	/// <summary>
	/// Follows the same removal as ReplacePendingWithNotice, except that the grouped widget is
	/// hidden but not removed by name. It then opens the item panel in Confirm mode.
	/// </summary>
	public static void ShowItemAfterClearingPending(int itemId)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			PendingPanel pending = (PendingPanel)ScreenHost.GetInstance().GetNavigator().FindChild(StringTable.GetString(1220751655));
			if (pending != null)
			{
				pending.SetGroupedWidgetVisible(false);
				ScreenHost.GetInstance().GetNavigator().RemoveWidget(StringTable.GetString(1220751655));
				ScreenHost.GetInstance().GetNavigator().GetChildren().RemoveAt(ScreenHost.GetInstance().GetNavigator().GetChildren().IndexOf(pending));
			}
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new ItemPanel(StringTable.GetString(1220751536), ItemPanelMode.Confirm, itemId));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751536));
		}
	}

	public static void ShowTrade()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(new TradePanel(StringTable.GetString(1220751682)));
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751682));
		}
	}

	/// <summary>
	/// ShowIntro and ShowCountdown build their panel and hand it to ShowWidget, which focuses it by
	/// the widget's own Name.
	/// </summary>
	public static void ShowIntro()
	{
		ShowWidget(new IntroPanel(StringTable.GetString(1220751726)));
	}

	public static void ShowCountdown(string text, int seconds)
	{
		ShowWidget(new CountdownPanel(StringTable.GetString(1220751738), text, seconds));
	}

	/// <summary>
	/// This is the general form of the Show pattern for an already built widget. Focusing uses
	/// widget.GetWidget().Name, so no separate name string has to match. If CanShowPanel refuses,
	/// the widget is never added.
	/// </summary>
	public static void ShowWidget(IHostedWidget widget)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
			ScreenHost.GetInstance().GetNavigator().AddChild(widget);
			ScreenHost.GetInstance().GetNavigator().FocusChildByName(widget.GetWidget().Name);
		}
	}

	/// <summary>
	/// Acts only when the navigator is visible and has no active child. Focus moves to the game
	/// screen before the navigator is hidden, and then the children are cleared and their resources
	/// freed.
	/// </summary>
	public static void HideIfIdle()
	{
		if (ScreenHost.GetInstance().GetNavigator().Visible && !ScreenHost.GetInstance().GetNavigator().HasActiveChild())
		{
			ScreenManager.GetGameScreen().Focus();
			ScreenHost.GetInstance().GetNavigator().Visible = false;
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
		}
	}

	/// <summary>
	/// Like HideIfIdle, but the children stay in the list and are not freed. The next Show call
	/// clears them.
	/// </summary>
	public static void HideQuietly()
	{
		if (ScreenHost.GetInstance().GetNavigator().Visible && !ScreenHost.GetInstance().GetNavigator().HasActiveChild())
		{
			ScreenManager.GetGameScreen().Focus();
			ScreenHost.GetInstance().GetNavigator().Visible = false;
		}
	}

	/// <summary>
	/// Sets Visible and takes focus only on a hidden navigator. Calling it on a visible navigator
	/// changes nothing, so focus is not pulled back from elsewhere.
	/// </summary>
	private static void EnsureVisible()
	{
		if (!ScreenHost.GetInstance().GetNavigator().Visible)
		{
			ScreenHost.GetInstance().GetNavigator().Visible = true;
			ScreenHost.GetInstance().GetNavigator().Focus();
		}
	}

	/// <summary>
	/// The navigator's flag is raised by AddChildAndFocus with active set to true, or by a recount
	/// that finds a child whose IsActive() returns true. AddChild, used throughout this class,
	/// passes false. A false result lasts until RemoveChild recounts or ClearChildren resets the
	/// flag.
	/// </summary>
	public static bool CanShowPanel()
	{
		if (ScreenHost.GetInstance().GetNavigator().HasActiveChild())
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Empties the navigator and makes it visible without adding a new child, provided no child is
	/// active.
	/// </summary>
	public static void ResetPanel()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			ScreenHost.GetInstance().GetNavigator().ClearChildren();
		}
	}
}
