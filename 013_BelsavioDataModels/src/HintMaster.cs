/*
 * Holds one hint entry made of an order, a probability and a list of drama ids, readable as
 * properties or by position for the serializer through the layout registered in the static
 * constructor. Order and Probability are the two numeric fields, served by both the object and
 * Number accessors, while DramaIds is reachable only through the object accessors. The record's
 * identity is its Order value. SetRepository must be called before DramaMasters is enumerated,
 * because that property resolves ids through the stored MasterRepository.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System.Linq;

namespace Belsavio.DataModels
{
    public class HintMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        /// <summary>
        /// Positions 0, 1 and 2 must stay in step with every switch below. The true flag marks the
        /// two int fields that GetNumber and SetNumber also handle.
        /// </summary>
        static HintMaster()
        {
            TypeRepository.Register(typeof(HintMaster),
                new ComplexTypeInfo(typeof(HintMaster),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(int), "order", 0, true), new RecordFieldInfo(typeof(int), "probability", 1, true),
                        new RecordFieldInfo(typeof(int[]), "drama_ids", 2, false)
                    }, -1732138891, () => new HintMaster(), null));
        }

        public HintMaster()
        {
        }

        public HintMaster(int order, int probability, int[] dramaIds)
        {
            Order = order;
            Probability = probability;
            DramaIds = dramaIds;
        }

        public int Order { get; set; }

        public int Probability { get; set; }

        public int[] DramaIds { get; set; }

        /// <summary>
        /// An index past 2 returns null instead of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Order;
                case 1:
                    return Probability;
                case 2:
                    return DramaIds;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Order;
                case 1:
                    return Probability;
            }

            return default(Number);
        }

        /// <summary>
        /// Indexes other than 0 to 2 are ignored. A null or mistyped value for an int position
        /// throws during the cast.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Order = (int) value;
                    break;
                case 1:
                    Probability = (int) value;
                    break;
                case 2:
                    DramaIds = (int[]) value;
                    break;
            }
        }

        /// <summary>
        /// Converts the Number back with an explicit int cast. Indexes other than 0 and 1,
        /// including the array at 2, leave the record unchanged.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Order = (int) value;
                    break;
                case 1:
                    Probability = (int) value;
                    break;
            }
        }

        Identity IIdentifiable.Id => Order.ToIdentity();

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// The result is lazy: each enumeration calls GetDrama once per id, in DramaIds order, so a
        /// duplicate id is looked up twice. A null DramaIds makes Select throw
        /// ArgumentNullException. A repository that was never set causes a NullReferenceException,
        /// but only when the sequence is enumerated.
        /// </summary>
        public IEnumerable<DramaMaster> DramaMasters => DramaIds.Select(x => MasterRepository.GetDrama(x));
    }
}
