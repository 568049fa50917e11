/*
 * Carries the valiant sync differences returned after a skin change and exposes them to the
 * reflection-based serializer through index accessors registered in the static constructor. Index
 * 0 is the only field. After deserialization a repository is passed down to each difference, and
 * Items hands the non-null array on for sync processing.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
	/// <summary>
	/// Being a struct, a call to IRecordAccessor.Set on a boxed copy changes that box and not the
	/// caller's variable, so read values back from the same boxed instance.
	/// </summary>
	public struct ChangeSkinResponse : GeneratedCommon.Reflection.IRecordAccessor, IRecordNumberAccessor, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository>, ISyncDifferenceResponse
	{
		public SyncDifference<Valiant>[] Valiants { get; set; }

		static ChangeSkinResponse()
		{
			// Field index 0 here must match the case labels in Get and Set; the false flag matches
			// GetNumber and SetNumber having no case for this array.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(ChangeSkinResponse), new ComplexTypeInfo(typeof(ChangeSkinResponse),
                new GeneratedCommon.Reflection.RecordFieldInfo[]{
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifference<Valiant>[]), "valiants", 0, false)},
-1698094633, () => new ChangeSkinResponse(), null));
		}

		public ChangeSkinResponse(SyncDifference<Valiant>[] valiants)
		{
			Valiants = valiants;
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Valiants;

				default:
					return null;
			}
		}

		Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:
					return default(Number);
			}
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Valiants = (SyncDifference<Valiant>[])value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// A null array is skipped, so a response without valiants accepts a repository without
			// error.
			if(Valiants != null)
				((IEnumerable<SyncDifference<Valiant>>)Valiants).SetRepository(repository);
		}

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(Valiants != null)
				((IEnumerable<SyncDifference<Valiant>>)Valiants).SetRepository(repository);
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// Yields nothing when Valiants is null, but an empty array still yields one item
				// under the name Valiants.
				if(Valiants != null)
					yield return new SyncDifferenceItem("Valiants", Valiants);
			}
		}
	}
}
