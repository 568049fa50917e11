/*
 * Holds the Job that the job info view reads, set only in the constructor.
 */
using WelneLio;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
	public class FieldCellJobInfoContentModel
	{
		public FieldCellJobInfoContentModel( Job job )
		{
			this.Job = job;
		}

		public Job				Job { get; private set; }
	}
}
