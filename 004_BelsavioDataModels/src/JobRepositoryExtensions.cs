/*
 * Classifies a building by finding the first building job whose PlaceId matches its own. With no
 * such job, the building is neither upgrading nor deleting; a job whose IsDeleting is true means
 * deleting, and any other job means upgrading.
 */
using System.Linq;
using WelneLio.Inventories;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public static class JobRepositoryExtensions
	{

		public static bool IsUpgrading(this BuildingOutline b, JobRepository r)
		{
			var j = GetOwnJob(b, r);
			return j != null && j.IsDeleting != true;
		}

		public static bool IsDeleting(this BuildingOutline b, JobRepository r)
		{
			var j = GetOwnJob(b, r);
			return j != null && j.IsDeleting == true;
		}

		static JobBuilding GetOwnJob(this BuildingOutline b, JobRepository r)
		{
			var jobs = r.Jobs.Items.EmptyIfNull().OfType<JobBuilding>();
			return jobs.FirstOrDefault(x => x.PlaceId == b.PlaceId);
		}

	}
}
