using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough AvailableTroopsSkinCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [GetAvailableTroopsSkinsResponse] See Also [GetAvailableTroopsSkinsResponse].
	/// </summary>
	public struct GetAvailableTroopsSkinsResponse : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// [0] : 
		/// </summary>
		public int[] SelectedSkinMasterIds
		{
			get;
			set;
		}

		/// <summary>
		/// [1] : 
		/// </summary>
		public int[] UnlockedSkinMasterIds
		{
			get;
			set;
		}

		public GetAvailableTroopsSkinsResponse(int[] selectedSkinMasterIds, int[] unlockedSkinMasterIds)
		{
			this.SelectedSkinMasterIds = selectedSkinMasterIds;
			this.UnlockedSkinMasterIds = unlockedSkinMasterIds;
		}

		static GetAvailableTroopsSkinsResponse()
		{
			TypeRepository.Register(typeof(GetAvailableTroopsSkinsResponse), new ComplexTypeInfo(typeof(GetAvailableTroopsSkinsResponse), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(int[]), "selected_skin_master_ids", 0, false), new RecordFieldInfo(typeof(int[]), "unlocked_skin_master_ids", 1, false)}, 249250381
			, () => default(GetAvailableTroopsSkinsResponse), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return this.SelectedSkinMasterIds;
				case 1:
					return this.UnlockedSkinMasterIds;
				default:
					return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:
					return default;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					this.SelectedSkinMasterIds = (int[])value;
					break;
				case 1:
					this.UnlockedSkinMasterIds = (int[])value;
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
	}
}
