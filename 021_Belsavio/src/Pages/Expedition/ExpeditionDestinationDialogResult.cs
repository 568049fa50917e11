namespace Belsavio.Pages.Expedition
{
	/// <summary>
	/// Returned when the dialog closes: which destination was chosen and whether it should finish
	/// instantly.
	/// </summary>
	public class ExpeditionDestinationDialogResult
	{
		public ExpeditionDestinationDialogResult(int masterId,bool isInstantly)
		{
			MasterId=masterId;
			IsInstantly=isInstantly;
		}
		public int MasterId{get;private set;}
		public bool IsInstantly {get;private set;}

		/// <summary>
		/// How the dialog ended: it makes a result only when a departure is decided.
		/// </summary>
		public enum Result
		{
			Determine,
		}
		public Result DialogResult {get {return Result.Determine;}}
	}
}
