/*
 * Defines the loading-tips record in the SmallMaster family and lets its four fields be read and
 * written by position as well as by property. The static constructor registers the layout with
 * TypeRepository. Its indexes (0 id, 1 max_count, 2 background_image_id, 3 loading_tips_masters)
 * are the same ones the Get, Set, GetNumber and SetNumber switches use. The integer fields have
 * both accessor pairs, while the LoadingTipsMaster array goes only through Get and Set.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class SmallMasterLoadingTips : SmallMaster, IRecordAccessor, IRecordNumberAccessor
    {
        public override SmallMasterType Discriminator => SmallMasterType.LoadingTips;

        public int MaxCount { get; set; }

        public int BackgroundImageId { get; set; }

        public LoadingTipsMaster[] LoadingTipsMasters { get; set; }

        /// <summary>
        /// The factory lambda registered in the static constructor calls this constructor, so it
        /// has to stay parameterless.
        /// </summary>
        public SmallMasterLoadingTips()
        {
        }

        public SmallMasterLoadingTips(int id, int maxCount, int backgroundImageId, LoadingTipsMaster[] loadingTipsMasters)
        {
            Id = id;
            MaxCount = maxCount;
            BackgroundImageId = backgroundImageId;
            LoadingTipsMasters = loadingTipsMasters;
        }

        static SmallMasterLoadingTips()
        {
            // Runs once, before the type is first used. In each RecordFieldInfo the boolean is
            // true exactly for the fields that GetNumber and SetNumber handle.
            TypeRepository.Register(typeof(SmallMasterLoadingTips), new MergedChildTypeInfo(typeof(SmallMasterLoadingTips), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "id", 0, true), new RecordFieldInfo(typeof(int), "max_count", 1, true), new RecordFieldInfo(typeof(int), "background_image_id", 2, true), new RecordFieldInfo(typeof(LoadingTipsMaster[]), "loading_tips_masters", 3, false)}, 1205442378, () => new SmallMasterLoadingTips(), 16));
        }

        // GeneratedCommon.Reflection.IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                return Id;

                case 1:
                return MaxCount;

                case 2:
                return BackgroundImageId;

                case 3:
                return LoadingTipsMasters;

            }
            // An index outside 0 to 3 returns null instead of throwing.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                return Id;

                case 1:
                return MaxCount;

                case 2:
                return BackgroundImageId;

            }
            // Index 3 is the array, so like any out-of-range index it gives default(Number).
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                // Each int case unboxes, so a null or differently typed value throws here.
                Id = (int)value;
                break;

                case 1:
                MaxCount = (int)value;
                break;

                case 2:
                BackgroundImageId = (int)value;
                break;

                case 3:
                LoadingTipsMasters = (LoadingTipsMaster[])value;
                break;

            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                Id = (int)value;
                break;

                case 1:
                MaxCount = (int)value;
                break;

                case 2:
                BackgroundImageId = (int)value;
                break;

            }
        }
    }
}
