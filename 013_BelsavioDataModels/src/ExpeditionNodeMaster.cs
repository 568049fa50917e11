/*
 * Holds one node of an expedition layout, made of the id of its destination and a Position, which
 * are read and written by index through the registered accessors. The destination itself is looked
 * up from the MasterRepository supplied by SetRepository, so that call has to come before the
 * ExpeditionDestinationMaster property is read.
 */
using WelneLio;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ExpeditionNodeMaster : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
    {
		protected MasterRepository _masters;

		public int ExpeditionDestinationMasterId { get; set; }

		public Position Layout { get; set; }

		public ExpeditionNodeMaster()
		{
		}
		public ExpeditionNodeMaster( int expeditionDestinationMasterId,  Position layout)
		{
			ExpeditionDestinationMasterId = expeditionDestinationMasterId;
			Layout = layout;
		}

		static ExpeditionNodeMaster()
		{
            // Only the int field is flagged true, matching GetNumber and SetNumber, which handle
            // index 0 alone; Layout at index 1 moves only through Get and Set.
            TypeRepository.Register(typeof(ExpeditionNodeMaster), new ComplexTypeInfo(typeof(ExpeditionNodeMaster), new[] { new RecordFieldInfo(typeof(int), "expedition_destination_master_id", 0, true), new RecordFieldInfo(typeof(Position), "layout", 1, false) }, -420615448, () => new ExpeditionNodeMaster()));
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return ExpeditionDestinationMasterId;
				case 1:
					return Layout;
			}

			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return ExpeditionDestinationMasterId;
			}

			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					ExpeditionDestinationMasterId = (int)value;
					break;
				case 1:
					Layout = (Position)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0:
					ExpeditionDestinationMasterId = value;
					break;
			}
		}

		private MasterRepository MasterRepository
		{
			get { return _masters; }
		}

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		/// <summary>
		/// Looks the destination up on every read instead of caching it, so a changed id takes
		/// effect at once. With no repository set, _masters is null and the call throws
		/// NullReferenceException.
		/// </summary>
		public ExpeditionDestinationMaster ExpeditionDestinationMaster
		{
			get { return MasterRepository.GetExpeditionDestination(ExpeditionDestinationMasterId); }
		}
    }
}
