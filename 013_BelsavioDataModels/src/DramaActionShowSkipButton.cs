/*
 * Represents a drama step that shows the skip button; its only data is the Duration inherited from
 * DramaAction. The static constructor registers that single field with TypeRepository at index 0
 * as numeric. Each of the four accessors handles only index 0, so every other index reads as null
 * or default and writes nothing.
 */
namespace Belsavio.DataModels
{
    public class DramaActionShowSkipButton : DramaAction, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override DramaActionType Discriminator => DramaActionType.ShowSkipButton;

        public DramaActionShowSkipButton()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves Duration null; this one sets it. For example, new
        /// DramaActionShowSkipButton(1.5) makes Get(0) return a boxed 1.5.
        /// </summary>
        public DramaActionShowSkipButton(double? duration)
        {
            this.Duration = duration;
        }

        /// <summary>
        /// Runs once before the first instance or static member use; the lambda gives the
        /// registration a way to build empty instances.
        /// </summary>
        static DramaActionShowSkipButton()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaActionShowSkipButton),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(DramaActionShowSkipButton),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]
                    {
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(double?),
                            "duration",
                            0,
                            true // numeric
                        )
                    },
                    86219011,
                    () => new DramaActionShowSkipButton(),
                    26,
                    null
                )
            );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // An empty Duration and any other index both come back as null.
            switch (index)
            {
                case 0:
                    {
                        return this.Duration;
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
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
            // Index 0 accepts a boxed double or null; a boxed int there throws
            // InvalidCastException, and other indices are ignored without error.
            switch (index)
            {
                case 0:
                    {
                        this.Duration = (double?)value;
                        break;
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Same index rule as Set, with the value converted from Number through its explicit
            // conversion to double?.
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
