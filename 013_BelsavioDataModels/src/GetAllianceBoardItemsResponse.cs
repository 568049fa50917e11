/*
 * Response record that carries alliance board items and a Badge sync difference, with the usual
 * slot accessors (items at 0, badges at 1, no numeric fields). It also implements IDependent for
 * both SyncRepository and MasterRepository, passing each repository on to the Items array, and
 * ISyncDifferenceResponse, which exposes the badge difference under the name "Badges". Badges
 * receives no repository; it surfaces only through the sync-difference enumeration.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
	public struct GetAllianceBoardItemsResponse :  GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository>
	, GeneratedCommon.Repository.ISyncDifferenceResponse
	{
		public Belsavio.DataModels.AllianceBoardItem[] Items { get; set; }
		public Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Badge> Badges { get; set; }

		public GetAllianceBoardItemsResponse(Belsavio.DataModels.AllianceBoardItem[] items, Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Badge> badges)
		{
			this.Items = items;
			this.Badges = badges;
		}
		static GetAllianceBoardItemsResponse()
		{
			GeneratedCommon.Reflection.TypeRepository.Register
			(
				typeof(Belsavio.DataModels.GetAllianceBoardItemsResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo
				(
					typeof(Belsavio.DataModels.GetAllianceBoardItemsResponse),
					new GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.AllianceBoardItem[]), "items", 0, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Badge>), "badges", 1, false),
					},
					439821781,
					() => default(Belsavio.DataModels.GetAllianceBoardItemsResponse),
					null
				)
			);
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0: return this.Items;
			case 1: return this.Badges;
			}
			return null;
		}
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
		{
			switch (index)
			{
			case 0: this.Items = (Belsavio.DataModels.AllianceBoardItem[])value; break;
			case 1: this.Badges = (Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Badge>)value; break;
			}
		}
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
		/// <summary>
		/// Skips a null Items array, as in a default instance; otherwise it hands the repository on
		/// through the generic SetRepository extension for arrays.
		/// </summary>
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if (this.Items != null)
				this.Items.SetRepository<Belsavio.DataModels.AllianceBoardItem, SyncRepository>(repository);
		}
		/// <summary>
		/// Same as the SyncRepository overload, but for MasterRepository.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (this.Items != null)
				this.Items.SetRepository<Belsavio.DataModels.AllianceBoardItem, MasterRepository>(repository);
		}
		/// <summary>
		/// Implemented explicitly so it does not clash with the public Items array. It yields one
		/// SyncDifferenceItem keyed "Badges" when Badges is set and an empty sequence otherwise. As
		/// an iterator on a struct, it works on a copy of the struct taken when the property is
		/// read, so later changes to Badges do not reach an enumerable that was already obtained.
		/// </summary>
		System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
		{
			get
			{
				if (this.Badges != null)
				{
					yield return new SyncDifferenceItem(nameof(this.Badges), this.Badges);
				}
			}
		}
	}
}
