/*
 * ItemUseOptionJob holds an item master id plus JobId and JobDiscriminator, and exposes all three
 * by index to generic record code. Its static constructor registers the type with TypeRepository.
 * The registration names the fields item_master_id, job_id and job_discriminator at indexes 0 to 2
 * and supplies a factory that calls the parameterless constructor. Get, Set, GetNumber and
 * SetNumber switch on those same indexes, so the registration list and the four switches must
 * change together.
 */
namespace Belsavio.DataModels {
	public partial class ItemUseOptionJob : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		public int JobId { get; set; }
		public int JobDiscriminator { get; set; }

		public ItemUseOptionJob() {
		}

		public ItemUseOptionJob(int itemMasterId, int jobId, int jobDiscriminator) {
			ItemMasterId = itemMasterId;
			JobId = jobId;
			JobDiscriminator = jobDiscriminator;
		}
		
		/// <summary>
		/// Runs once, just before the type is first used, so the registration exists only from then
		/// on.
		/// </summary>
		static ItemUseOptionJob() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ItemUseOptionJob), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ItemUseOptionJob), new[] { /* RecordFields */
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "item_master_id", 0, true),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "job_id", 1, true),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "job_discriminator", 2, true),
			}, 1250699409, () => new global::Belsavio.DataModels.ItemUseOptionJob(), 4, null));
		}
		
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				case 1: return JobId;
				case 2: return JobDiscriminator;
				// An index outside 0 to 2 returns null rather than throwing; GetNumber returns
				// default(Number) instead.
				default: return null;
			}
		}
		
		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				case 1: return JobId;
				case 2: return JobDiscriminator;
			}
			return default(global::GeneratedCommon.Serialization.Number);
		}
		
		/// <summary>
		/// Each case unboxes with (int), so value must be a boxed int: null throws
		/// NullReferenceException and a boxed long throws InvalidCastException. Unknown indexes are
		/// ignored.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: ItemMasterId = (int)value; break;
				case 1: JobId = (int)value; break;
				case 2: JobDiscriminator = (int)value; break;
			}
		}
		
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
			switch (index) {
				case 0: ItemMasterId = (int)value; break;
				case 1: JobId = (int)value; break;
				case 2: JobDiscriminator = (int)value; break;
			}
		}
	}
}
