/*
 * Holds a valiant's ability values as one array-typed record field registered with TypeRepository.
 * It depends only on a MasterRepository, which it stores and passes on to the array when the array
 * is non-null. Number access is unused because the field is not numeric.
 */
namespace Belsavio.DataModels
{
	using GeneratedCommon;
	using GeneratedCommon.Serialization;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Repository;

	public class ValiantAbility : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		protected MasterRepository _masters = null;

		public AbilityIndexedValue[] Abilities { get; set; }

		public ValiantAbility()
		{
		}

		public ValiantAbility(AbilityIndexedValue[] abilities)
		{
			this.Abilities = abilities;
		}

		static ValiantAbility()
		{
			TypeRepository.Register(typeof(ValiantAbility), new ComplexTypeInfo(typeof(ValiantAbility), new[]
			{
				new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 0, false),
			}, -1341507441, () => new ValiantAbility(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			if (index == 0) return this.Abilities;
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if (index == 0) this.Abilities = (AbilityIndexedValue[])value;
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		}

		private MasterRepository MasterRepository { get { return _masters; } }
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// The SetRepository call here is made on the whole array, not on each element within
			// this method. A null array leaves only _masters set.
			if (this.Abilities != null) this.Abilities.SetRepository(repository);
		}
	}
}
