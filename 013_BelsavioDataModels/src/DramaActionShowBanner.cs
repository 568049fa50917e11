/*
 * Describes one show-banner step of a drama as five indexed fields that generic record code can
 * read and write by position instead of by property name. The static constructor hands
 * TypeRepository one descriptor per field (type, serialized name, index, numeric flag), and the
 * accessor methods below switch on those same indices: 0 Duration, 1 BannerName, 2 Layer, 3
 * Position, 4 Scale. Get and Set carry every field as object. GetNumber and SetNumber carry only
 * the three fields flagged numeric.
 */
namespace Belsavio.DataModels
{
    public class DramaActionShowBanner : DramaAction, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override DramaActionType Discriminator => DramaActionType.ShowBanner;

        /// <summary>
        /// バナー名
        /// </summary>
        public string BannerName { get; set; }

        /// <summary>
        /// レイヤー
        /// </summary>
        public int? Layer { get; set; }

        /// <summary>
        /// 位置
        /// </summary>
        public Position Position { get; set; }

        /// <summary>
        /// バナーの大きさ表現
        /// </summary>
        public double? Scale { get; set; }

        public DramaActionShowBanner()
        {
        }

        /// <summary>
        /// Duration is inherited from DramaAction; it is set here with the four banner fields so
        /// that an instance built in code holds the same data as one filled index by index through
        /// Set.
        /// </summary>
        public DramaActionShowBanner(double? duration, string bannerName, int? layer, Position position, double? scale)
        {
            this.Duration = duration;
            this.BannerName = bannerName;
            this.Layer = layer;
            this.Position = position;
            this.Scale = scale;
        }

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the
        /// registration precedes any instance. The index in each descriptor must stay equal to the
        /// case labels in Get, Set, GetNumber and SetNumber; renumbering only one side would send
        /// values to the wrong property. The factory lambda creates instances through the
        /// parameterless constructor.
        /// </summary>
        static DramaActionShowBanner()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaActionShowBanner),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(DramaActionShowBanner),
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
                            "banner_name",
                            1,
                            false // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(int?),
                            "layer",
                            2,
                            true // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(Position),
                            "position",
                            3,
                            false // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(double?),
                            "scale",
                            4,
                            true // numeric
                        )
                    },
                    383170733,
                    () => new DramaActionShowBanner(),
                    27,
                    null
                )
            );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Nullable fields box to null when empty, so Get(2) with Layer unset returns null.
            // That is the same result as an unknown index such as 7, so callers cannot tell the
            // two apart from the return value.
            switch (index)
            {
                case 0:
                    {
                        return this.Duration;
                    }
                case 1:
                    {
                        return this.BannerName;
                    }
                case 2:
                    {
                        return this.Layer;
                    }
                case 3:
                    {
                        return this.Position;
                    }
                case 4:
                    {
                        return this.Scale;
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Only indices 0, 2 and 4 have numeric descriptors. Asking for 1 (BannerName) or 3
            // (Position) falls to default and yields default(Number) rather than an error.
            switch (index)
            {
                case 0:
                    {
                        return (GeneratedCommon.Serialization.Number)this.Duration;
                    }
                case 2:
                    {
                        return (GeneratedCommon.Serialization.Number)this.Layer;
                    }
                case 4:
                    {
                        return (GeneratedCommon.Serialization.Number)this.Scale;
                    }
                default:
                    {
                        return default(GeneratedCommon.Serialization.Number);
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // The casts unbox, so value must be exactly the stored type or null. A null object
            // sets the nullable fields to null, and a boxed double works for Duration and Scale. A
            // boxed int passed for index 0 throws InvalidCastException. An unknown index is
            // ignored and leaves the object unchanged.
            switch (index)
            {
                case 0:
                    {
                        this.Duration = (double?)value;
                        break;
                    }
                case 1:
                    {
                        this.BannerName = (string)value;
                        break;
                    }
                case 2:
                    {
                        this.Layer = (int?)value;
                        break;
                    }
                case 3:
                    {
                        this.Position = (Position)value;
                        break;
                    }
                case 4:
                    {
                        this.Scale = (double?)value;
                        break;
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Mirrors GetNumber: indices 1 and 3 are not numeric, so writes to them are silently
            // dropped.
            switch (index)
            {
                case 0:
                    {
                        this.Duration = (double?)value;
                        break;
                    }
                case 2:
                    {
                        this.Layer = (int?)value;
                        break;
                    }
                case 4:
                    {
                        this.Scale = (double?)value;
                        break;
                    }
            }
        }
    }
}
