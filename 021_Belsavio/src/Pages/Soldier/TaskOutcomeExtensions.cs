using System.Threading.Tasks;

namespace Belsavio.Pages.Soldier
{
	public static class TaskOutcomeExtensions
	{
		/// <summary>
		/// A task that ends when the task ends, whether it ran to completion, failed or was cancelled.
		/// </summary>
		public static Task IgnoreFaultOrCancellation(this Task task)
		{
			return task.ContinueWith(_ => { }, TaskContinuationOptions.ExecuteSynchronously);
		}
	}
}
