/*
 * Holds a single Capacity number under an id as the Blacklist variant of SmallMaster.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	using WelneLio.Inventories;

	public class SmallMasterBlacklist : SmallMaster, IRecordAccessor
	{
		public override SmallMasterType Discriminator => SmallMasterType.Blacklist;

        /// <summary>
        /// Zero until assigned. Nothing here bounds its range, so negative values are kept as
        /// given.
        /// </summary>
        public int Capacity { get; set; }

        public SmallMasterBlacklist()
        {
        }

        public SmallMasterBlacklist(int id, int capacity)
        {
            this.Id = id;
            this.Capacity = capacity;
        }

        /// <summary>
        /// Both values are integers, so the copy shares nothing with the source.
        /// </summary>
        public SmallMasterBlacklist(SmallMasterBlacklist x)
            : this(x.Id
            , x.Capacity
            )
        {
        }

        static SmallMasterBlacklist()
        {
            // Registers id and capacity at indexes 0 and 1, the same indexes used in Get and Set.
            TypeRepository.Register(typeof(SmallMasterBlacklist), new MergedChildTypeInfo(typeof(SmallMasterBlacklist), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(int), "capacity", 1),
            }, 1114173410, New, (int)SmallMasterType.Blacklist, null));
        }

        private static SmallMasterBlacklist New() => new SmallMasterBlacklist();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
                case 0: return Id;
                case 1: return Capacity;
			}
			return null;
		}

		/// <summary>
		/// An index outside 0 and 1 is ignored. A non-int value throws when it is unboxed.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
                case 0: Id = (int)value; break;
                case 1: Capacity = (int)value; break;
			}
		}
	}
}
