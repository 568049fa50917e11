/*
 * Represents a drama step that stops a sound effect named by SeName, with Duration inherited from
 * DramaAction. The static constructor registers two fields: duration at index 0 (numeric) and
 * se_name at index 1 (not numeric). The accessors mirror that split: Get and Set handle both
 * indices, while GetNumber and SetNumber handle only index 0.
 */
namespace Belsavio.DataModels
{
    public class DramaActionStopSe : DramaAction, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override DramaActionType Discriminator => DramaActionType.StopSe;

        /// <summary>
        /// SE名
        /// </summary>
        public string SeName { get; set; }

        public DramaActionStopSe()
        {
        }

        public DramaActionStopSe(double? duration, string seName)
        {
            this.Duration = duration;
            this.SeName = seName;
        }

        /// <summary>
        /// The descriptor indices must keep matching the case labels below. If they were swapped,
        /// callers would hand a number to the SeName slot and a string to the Duration slot, and
        /// the casts in Set would throw.
        /// </summary>
        static DramaActionStopSe()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaActionStopSe),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(DramaActionStopSe),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]
                    {
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(double?),
                            "duration",
                            0,
                            true // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(string),
                            "se_name",
                            1,
                            false // numeric
                        )
                    },
                    582375357,
                    () => new DramaActionStopSe(),
                    18,
                    null
                )
            );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Every index other than 0 and 1 falls through to the null after the switch; null also
            // comes back when Duration or SeName is unset.
            switch (index)
            {
                case 0:
                    {
                        return this.Duration;
                    }
                case 1:
                    {
                        return this.SeName;
                    }
            }
            return null;
        }

        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // SeName has no numeric form, so index 1 gives default(Number), just like an unknown
            // index.
            switch (index)
            {
                case 0:
                    {
                        return (GeneratedCommon.Serialization.Number)this.Duration;
                    }
                default:
                    {
                        return default(GeneratedCommon.Serialization.Number);
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // At index 1, a value that is not a string, such as a boxed number, throws
            // InvalidCastException, while null clears SeName.
            switch (index)
            {
                case 0:
                    {
                        this.Duration = (double?)value;
                        break;
                    }
                case 1:
                    {
                        this.SeName = (string)value;
                        break;
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Index 1 is ignored here because se_name is not numeric.
            switch (index)
            {
                case 0:
                    {
                        this.Duration = (double?)value;
                        break;
                    }
            }
        }
    }
}
