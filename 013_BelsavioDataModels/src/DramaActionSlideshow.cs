/*
 * Models a slideshow step of a drama: a title and an array of image names, plus the Duration
 * inherited from DramaAction. The static constructor registers three indexed fields (0 duration, 1
 * title, 2 image_names) with TypeRepository, and the accessors switch on the same indices. Only
 * duration is flagged numeric, so GetNumber and SetNumber act on index 0 alone while Get and Set
 * cover all three.
 */
namespace Belsavio.DataModels
{
    public class DramaActionSlideshow : DramaAction, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override DramaActionType Discriminator => DramaActionType.Slideshow;

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// イメージ名
        /// </summary>
        public string[] ImageNames { get; set; }

        public DramaActionSlideshow()
        {
        }

        /// <summary>
        /// The array reference is stored as given, not copied, so later changes to the caller's
        /// array elements show up in ImageNames.
        /// </summary>
        public DramaActionSlideshow(double? duration, string title, string[] imageNames)
        {
            this.Duration = duration;
            this.Title = title;
            this.ImageNames = imageNames;
        }

        /// <summary>
        /// Runs once before first use of the type. image_names is registered as string[] and not
        /// numeric, so the whole array travels through Get and Set as one object.
        /// </summary>
        static DramaActionSlideshow()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaActionSlideshow),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(DramaActionSlideshow),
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
                            "title",
                            1,
                            false // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(string[]),
                            "image_names",
                            2,
                            false // numeric
                        )
                    },
                    -1483289798,
                    () => new DramaActionSlideshow(),
                    22,
                    null
                )
            );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Index 2 returns the same array instance the object holds, so a caller that edits its
            // elements edits this slideshow. Any index beyond 2 returns null, as does an unset
            // field.
            switch (index)
            {
                case 0:
                    {
                        return this.Duration;
                    }
                case 1:
                    {
                        return this.Title;
                    }
                case 2:
                    {
                        return this.ImageNames;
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
            // Index 2 accepts null or a string[]; an actual object[] instance, even one holding
            // only strings, throws InvalidCastException. Unknown indices are ignored.
            switch (index)
            {
                case 0:
                    {
                        this.Duration = (double?)value;
                        break;
                    }
                case 1:
                    {
                        this.Title = (string)value;
                        break;
                    }
                case 2:
                    {
                        this.ImageNames = (string[])value;
                        break;
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Title and ImageNames are not numeric, so only index 0 is written here.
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
