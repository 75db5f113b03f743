using Client.Logic.Enums;

/// <summary>
/// Opens one menu at a time in the host panel. Every opener is a no-op while a child added as
/// active is present.
/// </summary>
internal sealed class ScreenNavigator
{
	public static void ShowHome()
	{
		if (CanShowPanel())
		{
			// Made visible and focused before the old children are cleared and the new one is
			// added.
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new HomePanel(StringTable.GetString(1220751497)));
			GameHost2.GetInstance().GetNavigator().AddChild(new OptionMenu(StringTable.GetString(1220751514)));
			GameHost2.GetInstance().GetNavigator().AddChild(new PlayerInfoPanel2(StringTable.GetString(1220751524)));
			// Focus goes to the option menu, so keys reach it even though it is not the first
			// child.
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751514));
		}
	}

	public static void ShowItemView(int itemId)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			// The same name is used in ShowItemEditor and ShowItemAfterClearingPending, so
			// FindChild and focus treat those views as one slot that differ only by mode.
			GameHost2.GetInstance().GetNavigator().AddChild(new ItemPanel(StringTable.GetString(1220751536), ItemPanelMode.View, itemId));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751536));
		}
	}

	public static void ShowTargetView(int firstValue, int secondValue, ItemPanelMode mode)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new TargetPanel(StringTable.GetString(1220751555), firstValue, secondValue, mode));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751555));
		}
	}

	public static void ShowOptions()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new OptionsPanel(StringTable.GetString(1220751592)));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751592));
		}
	}

	public static void ShowAbout()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new AboutPanel(StringTable.GetString(1220751615)));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751615));
		}
	}

	public static void ShowLogin()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new LoginPanel(StringTable.GetString(1220751373)));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751373));
		}
	}

	public static void ShowRegister()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new RegisterPanel(StringTable.GetString(1220751388)));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751388));
		}
	}

	public static void ShowProfile(ProfileData profile)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new ProfilePanel(StringTable.GetString(1220751405), profile, false));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751405));
		}
	}

	public static void ShowHelp()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new HelpPanel(StringTable.GetString(1220751413)));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751413));
		}
	}

	public static void ShowChat()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new ChatPanel(StringTable.GetString(1220751429)));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751429));
		}
	}

	public static void ShowItemList(ItemListEntry[] items, ItemListMode listMode)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new ItemListPanel(StringTable.GetString(1220751441), items, listMode));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751441));
		}
	}

	public static void ShowDetail(DetailData detail)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new DetailPanel(StringTable.GetString(1220751476), detail));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751476));
		}
	}

	public static void ShowEditDetail(DetailData detail)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new DetailEditPanel(StringTable.GetString(1220751771), detail));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751771));
		}
	}

	public static void ShowNames(string[] entries)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new NameListPanel(StringTable.GetString(1220751802), entries));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751802));
		}
	}

	public static void ShowGroups(string[] entries)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new GroupListPanel(StringTable.GetString(1220751808), entries));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751808));
		}
	}

	public static void ShowMessages(string[] entries)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new MessageListPanel(StringTable.GetString(1220751826), entries));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751826));
		}
	}

	public static void ShowAlerts(string[] entries)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new AlertListPanel(StringTable.GetString(1220751871), entries));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751871));
		}
	}

	public static void ShowLeaderboard()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new SelectionPanel(StringTable.GetString(1220751620)));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751620));
		}
	}

	public static void ShowItemEditor(int itemId)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new ItemPanel(StringTable.GetString(1220751536), ItemPanelMode.Edit, itemId));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751536));
		}
	}

	public static void ShowReport(int itemId)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new ReportPanel(StringTable.GetString(1220751633), itemId));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751633));
			// Called after the report view is added and focused.
			FrameTimer.NotifyReportOpened();
		}
	}

	public static void ShowPending()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new PendingPanel(StringTable.GetString(1220751655)));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751655));
		}
	}

	public static void ReplacePendingWithNotice(int noticeId)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			// The cast assumes any child under this name is a PendingPanel; another type there would throw.
			PendingPanel pending = (PendingPanel)GameHost2.GetInstance().GetNavigator().FindChild(StringTable.GetString(1220751655));
			if (pending != null)
			{
				// SetGroupedWidgetVisible(false) is called on the pending child before its widgets are removed from
				// the panel.
				pending.SetGroupedWidgetVisible(false);
				GameHost2.GetInstance().GetNavigator().RemoveWidget(StringTable.GetString(1220751655));
				GameHost2.GetInstance().GetNavigator().RemoveWidget(pending.GroupedWidget.Name);
				// Removed straight from the live list, so RemoveChild's bookkeeping is skipped
				// here; the ClearChildren that follows resets focus and the active flag.
				GameHost2.GetInstance().GetNavigator().GetChildren().RemoveAt(GameHost2.GetInstance().GetNavigator().GetChildren().IndexOf(pending));
			}
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new NoticePanel(StringTable.GetString(1220751692), noticeId));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751692));
			// Runs only when the panel is not blocked, together with opening the notice.
			FrameTimer.NotifyNoticeOpened();
		}
	}

	public static void ShowItemAfterClearingPending(int itemId)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			PendingPanel pending = (PendingPanel)GameHost2.GetInstance().GetNavigator().FindChild(StringTable.GetString(1220751655));
			if (pending != null)
			{
				pending.SetGroupedWidgetVisible(false);
				GameHost2.GetInstance().GetNavigator().RemoveWidget(StringTable.GetString(1220751655));
				// Unlike ReplacePendingWithNotice, the grouped widget is not removed by name here.
				GameHost2.GetInstance().GetNavigator().GetChildren().RemoveAt(GameHost2.GetInstance().GetNavigator().GetChildren().IndexOf(pending));
			}
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new ItemPanel(StringTable.GetString(1220751536), ItemPanelMode.Confirm, itemId));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751536));
		}
	}

	public static void ShowTrade()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(new TradePanel(StringTable.GetString(1220751682)));
			GameHost2.GetInstance().GetNavigator().FocusChildByName(StringTable.GetString(1220751682));
		}
	}

	public static void ShowIntro()
	{
		ShowWidget(new IntroPanel(StringTable.GetString(1220751726)));
	}

	public static void ShowCountdown(string text, int seconds)
	{
		ShowWidget(new CountdownPanel(StringTable.GetString(1220751738), text, seconds));
	}

	/// <summary>
	/// Focus is set by the widget's own name, so callers may pass any hosted widget.
	/// </summary>
	public static void ShowWidget(IHostedWidget widget)
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
			GameHost2.GetInstance().GetNavigator().AddChild(widget);
			GameHost2.GetInstance().GetNavigator().FocusChildByName(widget.GetWidget().Name);
		}
	}

	/// <summary>
	/// Hands focus back to the other host view and hides the panel, dropping its children. Nothing
	/// happens while the panel is hidden or a blocking child is open.
	/// </summary>
	public static void HideIfIdle()
	{
		if (GameHost2.GetInstance().GetNavigator().Visible && !GameHost2.GetInstance().GetNavigator().HasActiveChild())
		{
			ScreenManager.GetGameScreen().Focus();
			GameHost2.GetInstance().GetNavigator().Visible = false;
			GameHost2.GetInstance().GetNavigator().ClearChildren();
		}
	}

	/// <summary>
	/// Same as HideIfIdle but keeps the children, so showing the panel again brings back the same
	/// menu.
	/// </summary>
	public static void HideQuietly()
	{
		if (GameHost2.GetInstance().GetNavigator().Visible && !GameHost2.GetInstance().GetNavigator().HasActiveChild())
		{
			ScreenManager.GetGameScreen().Focus();
			GameHost2.GetInstance().GetNavigator().Visible = false;
		}
	}

	private static void EnsureVisible()
	{
		// Only focuses on the hidden-to-visible change, so repeated openers do not steal focus
		// again.
		if (!GameHost2.GetInstance().GetNavigator().Visible)
		{
			GameHost2.GetInstance().GetNavigator().Visible = true;
			GameHost2.GetInstance().GetNavigator().Focus();
		}
	}

	public static bool CanShowPanel()
	{
		if (GameHost2.GetInstance().GetNavigator().HasActiveChild())
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Empties the panel and leaves it visible, unless a blocking child is open.
	/// </summary>
	public static void ResetPanel()
	{
		if (CanShowPanel())
		{
			EnsureVisible();
			GameHost2.GetInstance().GetNavigator().ClearChildren();
		}
	}
}
