/*
 * Carries an IsEnabled flag plus the id as the AllianceMissionSettings variant of SmallMaster,
 * readable and writable by field index.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	using WelneLio.Inventories;

	public class SmallMasterAllianceMissionSettings : SmallMaster, IRecordAccessor
	{
		public override SmallMasterType Discriminator => SmallMasterType.AllianceMissionSettings;

        /// <summary>
        /// False on an instance from the parameterless constructor or from SmallMaster.New, until
        /// the two-argument constructor or Set assigns it.
        /// </summary>
        public bool IsEnabled { get; set; }

        public SmallMasterAllianceMissionSettings()
        {
        }

        public SmallMasterAllianceMissionSettings(int id, bool isEnabled)
        {
            this.Id = id;
            this.IsEnabled = isEnabled;
        }

        public SmallMasterAllianceMissionSettings(SmallMasterAllianceMissionSettings x)
            : this(x.Id
            , x.IsEnabled
            )
        {
        }

        static SmallMasterAllianceMissionSettings()
        {
            // Registers id at index 0 and is_enabled at index 1, matching the switch cases in Get
            // and Set.
            TypeRepository.Register(typeof(SmallMasterAllianceMissionSettings), new MergedChildTypeInfo(typeof(SmallMasterAllianceMissionSettings), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(bool), "is_enabled", 1),
            }, -542637393, New, (int)SmallMasterType.AllianceMissionSettings, null));
        }

        private static SmallMasterAllianceMissionSettings New() => new SmallMasterAllianceMissionSettings();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
                case 0: return Id;
                case 1: return IsEnabled;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
                case 0: Id = (int)value; break;
                // Unboxes the value, so anything other than a boxed bool throws. Indexes other
                // than 0 and 1 change nothing.
                case 1: IsEnabled = (bool)value; break;
			}
		}
	}
}
