/*
 * Holds an array of document items as a single-field record registered at index 0. That field is
 * reachable through Get and Set. The Number accessors have only a default case, so they return
 * default(Number) and change nothing. SetRepository keeps the repository and pushes it down to the
 * items.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class AnnouncementDetail
		: IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		#region Properties
		public DocumentItem[] Items { get; set; }

		#region Dependency
		protected MasterRepository _masters;
		#endregion
		#endregion
		
		#region Constructors
		public AnnouncementDetail()
		{
		}
		public AnnouncementDetail(DocumentItem[] items)
		{
			Items = items;
		}
		#endregion

		#region Static Constructors
		static AnnouncementDetail()
		{
			TypeRepository.Register(typeof(AnnouncementDetail), new ComplexTypeInfo(typeof(AnnouncementDetail), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(DocumentItem[]), "items", 0, false)
			}, 889491274, () => new AnnouncementDetail(), null));
		}
		#endregion

		#region IRecordAccessor Implementation
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Items;
				default:
					return null;
			}
		}
		/// <summary>
		/// No field is numeric, so every index yields default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:
					return default(Number);
			}
		}
		/// <summary>
		/// A null value is accepted and clears Items, while a value that is not a DocumentItem
		/// array throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Items = (DocumentItem[])value;
					break;
				default:
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				default:
					break;
			}
		}
		#endregion
		
		#region Properties
		private MasterRepository MasterRepository => _masters;
		#endregion
		
		#region IDependent<MasterRepository> Implementation
		/// <summary>
		/// If Items is replaced after this call, the new items do not get the repository unless
		/// SetRepository runs again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(Items != null)
				Items.SetRepository(repository);
		}
		#endregion
	}
}
