/*
 * Adapts a march job for the watchtower view. It pairs the job with the ability flags that decide
 * what may be shown, and exposes the march's values through read-through properties.
 */
using Belsavio.DataModels;
using WelneLio.Inventories;
using Belsavio.Models;

namespace Belsavio.Pages.Watchtower
{
	public class WatchtowerContentModel : JobContentModelBase
	{
		public WatchtowerContentModel(InventoryItemHolder<Job> job, WatchtowerAbility ability)
			: base(job)
		{
			// This cast throws if the held job is not a JobMarch, so only march jobs can back this
			// model.
			JobMarch = (JobMarch)Job;
			Ability = ability;
		}

		public int JobId { get { return Job.Id; } }
		public MarchType MarchType { get { return JobMarch.MarchType; } }
		public IUser User { get { return JobMarch.UserOutline; } }
		public Position Destination { get { return JobMarch.Destination; } }
		/// <summary>
		/// Computed through GetPosition on every read, so each access reflects the march's position
		/// at that moment.
		/// </summary>
		public PositionVector Position { get { return JobMarch.GetPosition(); } }
		public WatchtowerAbility Ability { get; private set; }
		public JobMarch JobMarch { get; private set; }
	}
}
