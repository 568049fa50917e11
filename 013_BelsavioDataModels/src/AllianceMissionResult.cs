/*
 * Records one alliance mission result as its own Id and the MasterId of the mission definition it
 * points to. The static constructor registers both int fields, and each is reachable by index
 * through the plain and the Number accessors. The AllianceMissionMaster property resolves MasterId
 * through the repository stored by SetRepository, so SetRepository has to run before that property
 * is read.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class AllianceMissionResult
		: IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		#region Properties
		public int Id { get; set; }
		public int MasterId { get; set; }

		#region Dependency
		protected MasterRepository _masters;
		#endregion
		#endregion
		
		#region Constructors
		public AllianceMissionResult()
		{
		}
		public AllianceMissionResult(int id, int masterId)
		{
			Id = id;
			MasterId = masterId;
		}
		#endregion
		
		#region Static Constructors
		static AllianceMissionResult()
		{
			// Both fields are flagged true, and both appear in GetNumber and SetNumber.
			TypeRepository.Register(typeof(AllianceMissionResult), new ComplexTypeInfo(typeof(AllianceMissionResult), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(int), "master_id", 1, true)
			}, -191355262, () => new AllianceMissionResult(), null));
		}
		#endregion

		#region IRecordAccessor Implementation
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Id;
				case 1:
					return MasterId;
				default:
					return null;
			}
		}
		/// <summary>
		/// Every registered field is numeric here, so only an out-of-range index yields
		/// default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:
					return Id;
				case 1:
					return MasterId;
				default:
					return default(Number);
			}
		}
		/// <summary>
		/// A null value for either index throws on unboxing. Other indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Id = (int)value;
					break;
				case 1:
					MasterId = (int)value;
					break;
				default:
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0:
					Id = (int)value;
					break;
				case 1:
					MasterId = (int)value;
					break;
				default:
					break;
			}
		}
		#endregion

		#region IIdentifiable Implementation
		Identity IIdentifiable.Id
		{
			get
			{
				return Id.ToIdentity();
			}
		}
		#endregion
		
		#region Properties
		private MasterRepository MasterRepository => _masters;
		#endregion
		
		#region Cross References
		/// <summary>
		/// Looks the mission up again on every read instead of caching it. If SetRepository was
		/// never called, _masters is null and the read throws NullReferenceException.
		/// </summary>
		public AllianceMissionMaster AllianceMissionMaster
		{
			get
			{
				return MasterRepository.GetAllianceMission(MasterId);
			}
		}
		#endregion
		
		#region IDependent<MasterRepository> Implementation
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// There are no children to forward to, because both fields are plain ints.
			_masters = repository;
		}
		#endregion
	}
}
