/// <summary>
/// The navigator's notice panel.
/// </summary>
internal sealed class NoticePanel : HostedPanel
{
	public readonly int NoticeId;

	public NoticePanel(string name, int noticeId) : base(name)
	{
		NoticeId = noticeId;
	}
}
