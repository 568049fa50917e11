/*
 * A stack of treasure boxes given by master id and quantity. As an IStackable it lets inventory
 * code make stacks of other sizes through Create. Its name, image and description are looked up
 * from the master repository. Identity is the master id, so stacks of the same box share one
 * identity.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class TreasureBox : IStackable<TreasureBox>, IStackable, IIdentifiable, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		/// <summary>
		/// Keeps MasterId but not the master repository, so SetRepository must be called on the new
		/// box before Name, ImageId or Description are read.
		/// </summary>
		public TreasureBox Create(long quantity) => new TreasureBox(MasterId, quantity);
		TreasureBox IStackable<TreasureBox>.Create(long quantity) => Create(quantity);
		int IStackable.MasterId { get => MasterId; set => MasterId = value; }
		long IStackable.Quantity { get => Quantity; set => Quantity = value; }
		/// <summary>
		/// Every box in the stack counts as available.
		/// </summary>
		long IStackable.AvailableQuantity => Quantity;

		/// <summary>
		/// Each read looks up the master entry again and throws if no repository is set.
		/// </summary>
		public string Name => TreasureBoxMaster.Info.Name;
		public int ImageId => TreasureBoxMaster.Info.ImageId;
		public string Description => TreasureBoxMaster.Info.Description;

		public int MasterId { get; set; }

		public long Quantity { get; set; }

		public TreasureBox()
		{
		}

		public TreasureBox(int masterId, long quantity)
		{
			MasterId = masterId;
			Quantity = quantity;
		}

		static TreasureBox()
		{
			TypeRepository.Register(typeof(TreasureBox), new ComplexTypeInfo(
				typeof(TreasureBox),
				new[]
				{
					new RecordFieldInfo(typeof(int), "master_id", 0, true),
					new RecordFieldInfo(typeof(long), "quantity", 1, true),
				},
				-65953213,
				() => new TreasureBox(),
				null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return MasterId;
				case 1: return Quantity;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (Number)MasterId;
				case 1: return (Number)Quantity;
			}
			return default(Number);
		}

		/// <summary>
		/// An unknown index is ignored; a wrong or null value throws on unboxing.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: MasterId = (int)value; break;
				case 1: Quantity = (long)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: MasterId = (int)value; break;
				case 1: Quantity = (long)value; break;
			}
		}

		Identity IIdentifiable.Id => MasterId.ToIdentity();

		private MasterRepository MasterRepository => _masters;

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		public TreasureBoxMaster TreasureBoxMaster => MasterRepository.GetTreasureBox(MasterId);
	}
}
