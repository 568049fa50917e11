/*
 * Holds the recruitment settings of an alliance administration entry as a subtype of
 * AllianceAdministration, with Discriminator fixed to Recruit. The static constructor registers
 * the three fields with TypeRepository, together with a factory that calls the parameterless
 * constructor, so that constructor has to stay. The serializer then reads and writes the fields by
 * index through the explicit IRecordAccessor and IRecordNumberAccessor members. The two nullable
 * flags also go through the numeric accessors, while the comment string passes only through the
 * object accessors.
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
	///リクルート管理情報
	///</summary>
	public class AllianceAdministrationRecruit : AllianceAdministration, IRecordAccessor, IRecordNumberAccessor
	{
		///<summary>
		///説明を取得
		///</summary>
		public override AllianceAdministrationType Discriminator => AllianceAdministrationType.Recruit;
		///<summary>
		///リクルート承認要否を取得または設定
		///</summary>
		public bool? RequiresApproval { get; set; }
		///<summary>
		///リクルートコメントを取得または設定
		///</summary>
		public string RecruitmentComment { get; set; }
		///<summary>
		///同盟推奨フラグを取得または設定
		///</summary>
		public bool? IsRecommendedAlliance { get; set; }

		///<summary>同盟管理情報リクルート を初期化する</summary>
		public AllianceAdministrationRecruit()
		{
		}

		///<summary>同盟管理情報リクルート を初期化する</summary>
		///<param name="requiresApproval">リクルート承認要否</param>
		///<param name="recruitmentComment">リクルートコメント</param>
		///<param name="isRecommendedAlliance">同盟推奨フラグ</param>
		public AllianceAdministrationRecruit(bool? requiresApproval, string recruitmentComment, bool? isRecommendedAlliance)
		{
			this.RequiresApproval = requiresApproval;
			this.RecruitmentComment = recruitmentComment;
			this.IsRecommendedAlliance = isRecommendedAlliance;
		}

		///<summary>BSON型としてシリアライズ可能な情報を記述する</summary>
		static AllianceAdministrationRecruit()
		{
			// Indices 0 to 2 here are the case labels used by the four accessors below, so adding
			// or reordering a field needs the same change in each. The last boolean argument is
			// true exactly for the two flags that GetNumber and SetNumber handle.
			TypeRepository.Register(typeof(AllianceAdministrationRecruit), new MergedChildTypeInfo(typeof(AllianceAdministrationRecruit), new[]{new RecordFieldInfo(typeof(bool? ), "requires_approval",0,true),new RecordFieldInfo(typeof(string ), "recruitment_comment",1,false),new RecordFieldInfo(typeof(bool? ), "is_recommended_alliance",2,true)} , 1849469486, () => new AllianceAdministrationRecruit(), 64));
		}

		/// <summary>
		/// An index outside 0 to 2 returns null rather than throwing.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.RequiresApproval;
			case 1: return this.RecruitmentComment;
			case 2: return this.IsRecommendedAlliance;
			default: return null;
			}
		}

		/// <summary>
		/// Only the flags have numeric forms. Index 1, the string, and any unknown index yield
		/// default(Number).
		/// </summary>
		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return this.RequiresApproval;
			case 2: return this.IsRecommendedAlliance;
			default: return default(Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			// Casting null to bool? yields null, so a missing value clears the flag. A boxed value
			// of another type throws InvalidCastException.
			case 0: this.RequiresApproval = (bool? )value;
			break;
			case 1: this.RecruitmentComment = (string)value;
			break;
			case 2: this.IsRecommendedAlliance = (bool? )value;
			break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch(index)
			{
			case 0: this.RequiresApproval = (bool? )value;
			break;
			case 2: this.IsRecommendedAlliance = (bool? )value;
			break;
			}
		}
	}
}
