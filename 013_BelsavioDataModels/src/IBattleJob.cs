using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels {
	/// <summary>
	/// Combines expiration, soldier and identity contracts with owner, timing and valiant access.
	/// </summary>
	public interface IBattleJob : IExpiration, IJobSoldier, IIdentifiable {
		/// <summary>
		/// Gets the user who owns this job.
		/// </summary>
		IUser User { get; }
		/// <summary>
		/// Gets the start time of the job.
		/// </summary>
		DateTimeOffset StartDate { get; }
		/// <summary>
		/// Gets the finish time of the job.
		/// </summary>
		DateTimeOffset FinishDate { get; }
		/// <summary>
		/// Gets the remaining time of the job.
		/// </summary>
		TimeSpan RemainderTime { get; }
		/// <summary>
		/// Gets the header of the participating valiant.
		/// </summary>
		/// <returns>The valiant.</returns>
		ValiantInfo GetValiant();
	}
}
