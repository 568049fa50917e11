using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough ValiantCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [Belsavio.Commands.ValiantGetCapturedValiants] See Also [GetCapturedValiantsResponse].
	/// </summary>
	public struct GetCapturedValiantsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// [0] : 
		/// </summary>
		public CapturedValiant[] Valiants
		{
			get;
			set;
		}

		public GetCapturedValiantsResponse(Belsavio.DataModels.CapturedValiant[] valiants)
		{
			this.Valiants = valiants;
		}

		static GetCapturedValiantsResponse()
		{
			TypeRepository.Register(typeof(GetCapturedValiantsResponse), new ComplexTypeInfo(typeof(GetCapturedValiantsResponse), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(Belsavio.DataModels.CapturedValiant[]), "valiants", 0, false)}, -1619101960
			, () => default(GetCapturedValiantsResponse), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return this.Valiants;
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
					this.Valiants = (Belsavio.DataModels.CapturedValiant[])value;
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

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if(this.Valiants != null) this.Valiants.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(this.Valiants != null) this.Valiants.SetRepository(repository);
		}
	}
}
