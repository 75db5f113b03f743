/// <summary>
/// The navigator's notice panel.
/// </summary>
internal sealed class ng : HostedPanel
{
	public readonly int NoticeId;

	public ng(string name, int noticeId) : base(name)
	{
		NoticeId = noticeId;
	}
}
