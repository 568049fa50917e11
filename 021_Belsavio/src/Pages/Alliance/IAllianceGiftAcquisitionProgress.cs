namespace Belsavio.Pages.Alliance
{
	/// <summary>
	/// A step of the alliance gift acquisition that the page model sends to the view (Belsavio.Pages.Alliance.Progress).
	/// </summary>
	public interface IAllianceGiftAcquisitionProgress
	{
	}
}
