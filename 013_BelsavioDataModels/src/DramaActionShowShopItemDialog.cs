/*
 * Describes a drama step that opens the shop item dialog for one SkuGroupMasterId, as two indexed
 * fields: 0 Duration and 1 SkuGroupMasterId. The static constructor registers both with
 * TypeRepository as numeric. So the object accessors (Get, Set) and the number accessors
 * (GetNumber, SetNumber) all cover indices 0 and 1. The type also accepts a MasterRepository
 * through IDependent and stores it in the _masters field inherited from DramaAction.
 */
namespace Belsavio.DataModels
{
    public class DramaActionShowShopItemDialog : DramaAction, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override DramaActionType Discriminator => DramaActionType.ShowShopItemDialog;

        /// <summary>
        /// ショップ陳列商品マスター ID
        /// </summary>
        public int SkuGroupMasterId { get; set; }

        public DramaActionShowShopItemDialog()
        {
        }

        public DramaActionShowShopItemDialog(double? duration, int skuGroupMasterId)
        {
            this.Duration = duration;
            this.SkuGroupMasterId = skuGroupMasterId;
        }

        /// <summary>
        /// Runs once before the first instance or static member use. The factory lambda uses the
        /// parameterless constructor, which leaves Duration null and SkuGroupMasterId at 0 until
        /// they are set.
        /// </summary>
        static DramaActionShowShopItemDialog()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaActionShowShopItemDialog),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(DramaActionShowShopItemDialog),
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
                            "sku_group_master_id",
                            1,
                            true // numeric
                        )
                    },
                    -1225138254,
                    () => new DramaActionShowShopItemDialog(),
                    29,
                    null
                )
            );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Index 1 boxes a plain int, so it never comes back null. A null result means either
            // Duration is empty or the index is outside 0 and 1.
            switch (index)
            {
                case 0:
                    {
                        return this.Duration;
                    }
                case 1:
                    {
                        return this.SkuGroupMasterId;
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
                        return (GeneratedCommon.Serialization.Number)this.SkuGroupMasterId;
                    }
            }
            return default(GeneratedCommon.Serialization.Number);
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // (int)value unboxes, so at index 1 a null value throws NullReferenceException and a
            // boxed long or double throws InvalidCastException. Index 0 accepts null and stores it
            // as an empty Duration.
            switch (index)
            {
                case 0:
                    {
                        this.Duration = (double?)value;
                        break;
                    }
                case 1:
                    {
                        this.SkuGroupMasterId = (int)value;
                        break;
                    }
            }
        }

        /// <summary>
        /// Both fields are numeric, so both indices are written here through Number's explicit
        /// conversions to double? and int.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    {
                        this.Duration = (double?)value;
                        break;
                    }
                case 1:
                    {
                        this.SkuGroupMasterId = (int)value;
                        break;
                    }
            }
        }

        /// <summary>
        /// Keeps the last repository passed in; a second call replaces the first.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
        }
    }
}
