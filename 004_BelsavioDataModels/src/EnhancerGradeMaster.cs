/*
 * Holds one grade step of an enhancer's master data: the grade number, the abilities it grants,
 * the enhancers it requires, and optional links to a next master id and grade. A static
 * constructor registers the five fields with TypeRepository under indices 0 to 4. The
 * IRecordAccessor Get and Set switches read and write by those same indices, so the two lists must
 * change together. Both SetRepository calls store their repository and pass it on to RequiredItems
 * when that array is present.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class EnhancerGradeMaster : IGradeHolder, IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		#region Instance
		public EnhancerGradeMaster() { }

		/// <summary>
		/// Deep-clones each ability and required item so the new record shares no element objects
		/// with the caller; a null sequence leaves the property null rather than an empty array.
		/// </summary>
		public EnhancerGradeMaster(int grade, IEnumerable<AbilityIndexedValue> abilities, IEnumerable<Enhancer> requiredItems, int? nextMasterId, int? nextGrade)
		{
			this.Grade = grade;
			if (abilities != null) this.Abilities = abilities.Select(x => ClonerExtensions.DeepClone(x)).ToArray();
			if (requiredItems != null) this.RequiredItems = requiredItems.Select(x => ClonerExtensions.DeepClone(x)).ToArray();
			this.NextMasterId = nextMasterId;
			this.NextGrade = nextGrade;
		}

		public EnhancerGradeMaster(EnhancerGradeMaster x) : this(x.Grade, x.Abilities, x.RequiredItems, x.NextMasterId, x.NextGrade){}
		#endregion

		#region Common
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		#endregion

		#region IRecordAccessor

		public Int32 Grade { get; set; }

		public AbilityIndexedValue[] Abilities { get; set; }

		public Enhancer[] RequiredItems { get; set; }

		public Int32? NextMasterId { get; set; }

		public Int32? NextGrade { get; set; }

		static EnhancerGradeMaster()
		{
			TypeRepository.Register(typeof(EnhancerGradeMaster), new ComplexTypeInfo(typeof(EnhancerGradeMaster), new RecordFieldInfo[]{
				new RecordFieldInfo(typeof(Int32), "grade", 0),
				new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 1),
				new RecordFieldInfo(typeof(Enhancer[]), "required_items", 2),
				new RecordFieldInfo(typeof(Int32?), "next_master_id", 3),
				new RecordFieldInfo(typeof(Int32?), "next_grade", 4),
			}, -1789208233, New, null));
		}

		static EnhancerGradeMaster New() => new EnhancerGradeMaster();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Grade;
				case 1: return this.Abilities;
				case 2: return this.RequiredItems;
				case 3: return this.NextMasterId;
				case 4: return this.NextGrade;
				// Indices outside 0 to 4 yield null instead of throwing.
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Unboxing a null or differently typed value here throws; unknown indices fall
				// through and change nothing.
				case 0: this.Grade = (Int32)value; break;
				case 1: this.Abilities = (AbilityIndexedValue[])value; break;
				case 2: this.RequiredItems = (Enhancer[])value; break;
				case 3: this.NextMasterId = (Int32?)value; break;
				case 4: this.NextGrade = (Int32?)value; break;
			}
		}
		#endregion

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (RequiredItems != null) RequiredItems.SetRepository(repository);
		}

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (RequiredItems != null) RequiredItems.SetRepository(repository);
		}
	}
}
