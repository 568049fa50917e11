namespace Belsavio.Pages.Startup
{
  /// <summary>
  /// What the portable account dialog returns: an account or a login history entry.
  /// </summary>
  public interface IPortableAccountDialogResult
  {
  }
}
