/*
 * Panel that keeps IHostedWidget children in its own list instead of as parented widgets, and
 * forwards input, ticks and drawing to them itself. Keyboard events go to the focused child, or to
 * the first child when none is focused. Mouse events go to the first child, in list order, whose
 * bounds contain the pointer. The hasActiveChild flag is set when a child is added active and is
 * recomputed on RemoveChild, while ClearChildren resets it along with focus. Each child's position
 * is shifted by the panel's own location once, on the first blit after it is added.
 */
using System.Collections.Generic;
using System.Drawing;
using SdlDotNet.Core;
using SdlDotNet.Graphics;
using SdlDotNet.Widgets;

using SdlDotNet.Input;

internal sealed class ScreenPanel : Panel
{
	/// <summary>
	/// Keyboard target. Null means keys go to the first child. It is cleared when that child is
	/// removed.
	/// </summary>
	private IHostedWidget focusedChild;

	private bool acceptingInput;

	private List<IHostedWidget> children;

	/// <summary>
	/// True while a child was added active, or while a child reported IsActive() at the last
	/// recount.
	/// </summary>
	private bool hasActiveChild;

	private WidgetContext context;

	private Surface surface;

	public ScreenPanel(string name, WidgetContext widgetContext) : base(name)
	{
		BackColor = Color.Transparent;
		acceptingInput = true;
		children = new List<IHostedWidget>();
		context = widgetContext;
	}

	public List<IHostedWidget> GetChildren()
	{
		return children;
	}

	public bool IsAcceptingInput()
	{
		return acceptingInput;
	}

	public void SetAcceptingInput(bool value)
	{
		acceptingInput = value;
	}

	public bool HasActiveChild()
	{
		return hasActiveChild;
	}

	public void AddChild(IHostedWidget child)
	{
		AddChildAndFocus(child, false);
	}

	/// <summary>
	/// Adding a child already in the list does nothing, so its active flag and shift flag are not
	/// applied again. The widget's Parent is set to null, and this panel draws the child and routes
	/// its events.
	/// </summary>
	public void AddChildAndFocus(IHostedWidget child, bool active)
	{
		if (children.Contains(child))
		{
			return;
		}
		child.GetWidget().Parent = null;
		children.Add(child);
		child.IsActive(active);
		if (active)
		{
			hasActiveChild = true;
		}
		// Marks the child so that the next BlitToScreen offsets its location by the panel's X and
		// Y.
		child.GetWidget().SetShiftLocation(true);
	}

	/// <summary>
	/// A child not in the list is ignored, and the active flag keeps its value. Otherwise its
	/// resources are freed, focus is dropped if it was focused, and the flag is recounted from the
	/// remaining children.
	/// </summary>
	public void RemoveChild(IHostedWidget child)
	{
		int index = children.IndexOf(child);
		if (index > -1)
		{
			children[index].GetWidget().FreeResources();
			if (focusedChild == child)
			{
				focusedChild = null;
			}
			children.RemoveAt(index);
		}
		if (index > -1)
		{
			UpdateActiveState();
		}
	}

	private void UpdateActiveState()
	{
		for (int i = 0; i < children.Count; i++)
		{
			if (children[i].IsActive())
			{
				hasActiveChild = true;
				return;
			}
		}
		hasActiveChild = false;
	}

	public void ClearChildren()
	{
		int i;
		// Walks from the end so that RemoveAt never shifts an index still to be visited.
		for (i = children.Count - 1; i >= 0; i--)
		{
			children[i].GetWidget().FreeResources();
			children.RemoveAt(i);
		}
		hasActiveChild = false;
		focusedChild = null;
	}

	public IHostedWidget FindChild(string name)
	{
		for (int i = 0; i < children.Count; i++)
		{
			if (children[i].GetWidget().Name == name)
			{
				return children[i];
			}
		}
		return null;
	}

	public void RouteKeyDown(KeyboardEventArgs e)
	{
		if (focusedChild != null)
		{
			focusedChild.GetWidget().OnKeyboardDown(e);
		}
		else if (children.Count > 0)
		{
			// With nothing focused, keys go to children[0]. With no children, they are dropped.
			children[0].GetWidget().OnKeyboardDown(e);
		}
	}

	public void RouteKeyUp(KeyboardEventArgs e)
	{
		if (focusedChild != null)
		{
			focusedChild.GetWidget().OnKeyboardUp(e);
		}
		else if (children.Count > 0)
		{
			children[0].GetWidget().OnKeyboardUp(e);
		}
	}

	public void SetFocusedChild(IHostedWidget child)
	{
		if (children.Contains(child))
		{
			focusedChild = child;
		}
	}

	/// <summary>
	/// An unknown name leaves the current focus unchanged.
	/// </summary>
	public void FocusChildByName(string name)
	{
		if (FindChild(name) != null)
		{
			focusedChild = FindChild(name);
		}
	}

	public override void OnMouseMotion(MouseMotionEventArgs e)
	{
		base.OnMouseMotion(e);
		List<IHostedWidget>.Enumerator enumerator = children.GetEnumerator();
		while (enumerator.MoveNext())
		{
			IHostedWidget current = enumerator.Current;
			// Motion uses e.Position for the hit test, while the button handlers below use
			// e.ScreenPosition. Only the first child under the pointer receives the event.
			if (DrawingSupport.PointInBounds(e.Position, current.GetWidget().Bounds))
			{
				current.GetWidget().OnMouseMotion(e);
				break;
			}
		}
	}

	public override void OnMouseDown(SdlDotNet.Widgets.MouseButtonEventArgs e)
	{
		base.OnMouseDown(e);
		List<IHostedWidget>.Enumerator enumerator = children.GetEnumerator();
		while (enumerator.MoveNext())
		{
			IHostedWidget current = enumerator.Current;
			if (DrawingSupport.PointInBounds(e.ScreenPosition, current.GetWidget().Bounds))
			{
				// The forwarded position is e.Position plus the panel's X and Y. For example, with
				// the panel at (100, 40) and e.Position at (15, 5), the child receives (115, 45).
				current.GetWidget().OnMouseDown(new SdlDotNet.Widgets.MouseButtonEventArgs(e.MouseEventArgs, new Point(e.Position.X + base.X, e.Position.Y + base.Y)));
				break;
			}
		}
	}

	public override void OnMouseUp(SdlDotNet.Widgets.MouseButtonEventArgs e)
	{
		base.OnMouseUp(e);
		List<IHostedWidget>.Enumerator enumerator = children.GetEnumerator();
		while (enumerator.MoveNext())
		{
			IHostedWidget current = enumerator.Current;
			if (DrawingSupport.PointInBounds(e.ScreenPosition, current.GetWidget().Bounds))
			{
				current.GetWidget().OnMouseUp(new SdlDotNet.Widgets.MouseButtonEventArgs(e.MouseEventArgs, new Point(e.Position.X + base.X, e.Position.Y + base.Y)));
				break;
			}
		}
	}

	public override void OnTick(TickEventArgs e)
	{
		for (int i = 0; i < children.Count; i++)
		{
			children[i].GetWidget().OnTick(e);
		}
		// Children tick before the panel's own base tick.
		base.OnTick(e);
	}

	public override void BlitToScreen(Surface destination)
	{
		// The base panel is drawn first, so the children appear on top of it.
		base.BlitToScreen(destination);
		surface = destination;
		for (int i = 0; i < children.Count; i++)
		{
			if (children[i].GetWidget().GetShiftLocation())
			{
				// Runs once per child. With the panel at (100, 40) and a child at (10, 20), the
				// child moves to (110, 60), and the flag is cleared so that later blits do not add
				// the offset again.
				children[i].GetWidget().Location = new Point(base.X + children[i].GetWidget().X, base.Y + children[i].GetWidget().Y);
				children[i].GetWidget().SetShiftLocation(false);
			}
			if (surface != null)
			{
				children[i].GetWidget().BlitToScreen(surface);
			}
		}
	}

	public void HandleSurfaceSet(Surface destination)
	{
	}
}
