using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class AbilityGroupDisplayMaster
	: IRecordAccessor
		, IRecordNumberAccessor
		, IIdentifiable
	
	{
		/// <summary>ID</summary>
		
		public int Id
		{
			get;
			set;
		}
		/// <summary>名称</summary>
		
		public string Name
		{
			get;
			set;
		}
		public AbilityGroupDisplayMaster() { }

		public AbilityGroupDisplayMaster(int id, string name)
		{
			this.Id = id;
			this.Name = name;
		}
		static AbilityGroupDisplayMaster()
		{
			TypeRepository.Register(typeof(AbilityGroupDisplayMaster), new ComplexTypeInfo(typeof(AbilityGroupDisplayMaster), new [] {
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(string), "name", 1, false)
			}, -2130608996, () => new AbilityGroupDisplayMaster()));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:			return Id;
				case 1:			return Name;
				default:		return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:			return (Number)Id;
				default:		return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:			Id = (int)value; break;
				case 1:			Name = (string)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0:			Id = (int)value; break;
			}
		}

		Identity IIdentifiable.Id => IdentityExtensions.ToIdentity(Id);
	}
}
