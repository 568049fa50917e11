/*
 * Represents a telop step of a drama that refers to an image by the integer ImageId, alongside the
 * Duration inherited from DramaAction. The static constructor registers duration (index 0) and
 * image_id (index 1), both as numeric. So all four accessors handle exactly indices 0 and 1, and
 * they return null or default for, or ignore, everything else.
 */
namespace Belsavio.DataModels
{
    public class DramaActionTelop : DramaAction, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override DramaActionType Discriminator => DramaActionType.Telop;

        /// <summary>
        /// テロップ識別子
        /// </summary>
        public int ImageId { get; set; }

        public DramaActionTelop()
        {
        }

        public DramaActionTelop(double? duration, int imageId)
        {
            this.Duration = duration;
            this.ImageId = imageId;
        }

        /// <summary>
        /// Runs once before the first instance or static member use. The factory lambda builds
        /// instances with ImageId at 0 and Duration null.
        /// </summary>
        static DramaActionTelop()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaActionTelop),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(DramaActionTelop),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]
                    {
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(double?),
                            "duration",
                            0,
                            true // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(int),
                            "image_id",
                            1,
                            true // numeric
                        )
                    },
                    1328208545,
                    () => new DramaActionTelop(),
                    19,
                    null
                )
            );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // ImageId is a non-nullable int, so index 1 always returns a boxed int, for example
            // 12. A null result means an unset Duration or an index outside 0 and 1.
            switch (index)
            {
                case 0:
                    {
                        return this.Duration;
                    }
                case 1:
                    {
                        return this.ImageId;
                    }
            }
            return null;
        }

        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    {
                        return (GeneratedCommon.Serialization.Number)this.Duration;
                    }
                case 1:
                    {
                        return (GeneratedCommon.Serialization.Number)this.ImageId;
                    }
            }
            return default(GeneratedCommon.Serialization.Number);
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // At index 1 the unbox needs exactly a boxed int: null throws NullReferenceException,
            // and a boxed long or double throws InvalidCastException.
            switch (index)
            {
                case 0:
                    {
                        this.Duration = (double?)value;
                        break;
                    }
                case 1:
                    {
                        this.ImageId = (int)value;
                        break;
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // The Number is turned into double? or int by its explicit conversions, so how a
            // fractional or out-of-range value lands in ImageId depends on Number.
            switch (index)
            {
                case 0:
                    {
                        this.Duration = (double?)value;
                        break;
                    }
                case 1:
                    {
                        this.ImageId = (int)value;
                        break;
                    }
            }
        }
    }
}
