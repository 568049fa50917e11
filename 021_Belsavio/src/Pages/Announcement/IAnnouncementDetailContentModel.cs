namespace Belsavio.Pages.Announcement
{
	/// <summary>
	/// An item of an announcement detail: a text, a banner, a header or a button.
	/// </summary>
	public interface IAnnouncementDetailContentModel
	{
	}
}
