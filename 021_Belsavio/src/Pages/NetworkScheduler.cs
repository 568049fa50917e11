using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Pages
{
	/// <summary>
	/// Runs the posted network jobs one at a time, each after the one posted before it has ended
	/// (whether it succeeded or not).
	/// </summary>
	public class NetworkScheduler
	{
		Task _last = Task.CompletedTask;

		public Task<T> Post<T>(Func<CancellationToken, Task<T>> job, CancellationToken ct)
		{
			var task = RunAfterAsync(_last, job, ct);
			_last = task;
			return task;
		}

		static async Task<T> RunAfterAsync<T>(Task previous, Func<CancellationToken, Task<T>> job, CancellationToken ct)
		{
			await Task.WhenAny(previous);
			ct.ThrowIfCancellationRequested();
			return await job(ct);
		}
	}
}
