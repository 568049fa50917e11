/*
 * Maps an alliance authority rank to an AllianceAuthorityType value and registers itself as a
 * standalone ComplexTypeInfo rather than a merged subtype. Both fields are numeric, so each index
 * passes through both the object accessors and the number accessors. On the numeric path the enum
 * is carried as its int value.
 */
using GraphTool;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
	///<summary>
	///同盟権限マスタ
	///</summary>
	public class AllianceAuthorityMaster : IRecordAccessor, IRecordNumberAccessor
	{
		///<summary>
		///同盟権限ランクを取得または設定
		///</summary>
		public int Rank { get; set; }
		///<summary>
		///同盟権限を取得または設定
		///</summary>
		public AllianceAuthorityType Authority { get; set; }

		///<summary>同盟権限マスタ を初期化する</summary>
		public AllianceAuthorityMaster()
		{
		}

		///<summary>同盟権限マスタ を初期化する</summary>
		///<param name="rank">同盟権限ランク</param>
		///<param name="authority">同盟権限</param>
		public AllianceAuthorityMaster(int rank, AllianceAuthorityType authority)
		{
			this.Rank = rank;
			this.Authority = authority;
		}

		///<summary>BSON型としてシリアライズ可能な情報を記述する</summary>
		static AllianceAuthorityMaster()
		{
			// Index 0 is rank and 1 is authority, both marked true and both handled by GetNumber
			// and SetNumber.
			TypeRepository.Register(typeof(AllianceAuthorityMaster), new ComplexTypeInfo(typeof(AllianceAuthorityMaster), new[]{new RecordFieldInfo(typeof(int), "rank",0,true),new RecordFieldInfo(typeof(AllianceAuthorityType), "authority",1,true)} , -25181971, () => new AllianceAuthorityMaster()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Rank;
			case 1: return this.Authority;
			default: return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return this.Rank;
			// The enum is cast to int before the conversion to Number. For example, an Authority
			// whose int value is 3 is written as 3.
			case 1: return (int)this.Authority;
			default: return default(Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.Rank = (int)value;
			break;
			// Unboxes the object as the enum type; null throws NullReferenceException.
			case 1: this.Authority = (AllianceAuthorityType)value;
			break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch(index)
			{
			case 0: this.Rank = (int)value;
			break;
			// The Number is converted to int first, then cast to the enum. That cast performs no
			// range check, so an int with no named enum member is stored as is.
			case 1: this.Authority = (AllianceAuthorityType)(int)value;
			break;
			}
		}
	}
}
