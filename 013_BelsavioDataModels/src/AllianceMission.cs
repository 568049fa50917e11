/*
 * Tracks an alliance mission by master ID, progress value and end time. The static constructor
 * registers the three fields with TypeRepository, and the explicit accessors give the serializer
 * index-based access, with the ID and the long progress also on the numeric path. The
 * AllianceMissionMaster property looks up the mission master through the attached MasterRepository
 * on each read. SetRepository must therefore be called first, because before that the property
 * throws NullReferenceException.
 */
using System;
using GraphTool;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
	///<summary>
	///同盟ミッション
	///</summary>
	public class AllianceMission : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		///<summary>マスターデータ を格納するフィールド</summary>
		protected MasterRepository _masters;
		///<summary>
		///ミッションマスタIDを取得または設定
		///</summary>
		public int MasterId { get; set; }
		///<summary>
		///完了までの進捗値を取得または設定
		///</summary>
		public long Point { get; set; }
		///<summary>
		///ミッション終了日時を取得または設定
		///</summary>
		public DateTimeOffset EndDate { get; set; }

		///<summary>同盟ミッション を初期化する</summary>
		public AllianceMission()
		{
		}

		///<summary>同盟ミッション を初期化する</summary>
		///<param name="masterId">ミッションマスタID</param>
		///<param name="point">完了までの進捗値</param>
		///<param name="endDate">ミッション終了日時</param>
		public AllianceMission(int masterId, long point, DateTimeOffset endDate)
		{
			this.MasterId = masterId;
			this.Point = point;
			this.EndDate = endDate;
		}

		///<summary>BSON型としてシリアライズ可能な情報を記述する</summary>
		static AllianceMission()
		{
			// master_id and point are indices 0 and 1 and marked true. end_date at index 2 is
			// marked false and has no numeric case.
			TypeRepository.Register(typeof(AllianceMission), new ComplexTypeInfo(typeof(AllianceMission), new[]{new RecordFieldInfo(typeof(int), "master_id",0,true),new RecordFieldInfo(typeof(long), "point",1,true),new RecordFieldInfo(typeof(DateTimeOffset), "end_date",2,false)} , 1680430404, () => new AllianceMission()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.MasterId;
			case 1: return this.Point;
			case 2: return this.EndDate;
			default: return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return this.MasterId;
			// The long Point goes through an implicit conversion to Number; EndDate at index 2
			// yields default(Number).
			case 1: return this.Point;
			default: return default(Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.MasterId = (int)value;
			break;
			case 1: this.Point = (long)value;
			break;
			case 2: this.EndDate = (DateTimeOffset)value;
			break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch(index)
			{
			case 0: this.MasterId = (int)value;
			break;
			// Converts the Number explicitly to long. Index 2 is ignored here and has to go
			// through Set.
			case 1: this.Point = (long)value;
			break;
			}
		}

		///<summary>マスターデータ を取得する。</summary>
		MasterRepository MasterRepository => _masters;

		///<summary>マスターデータ に関する参照を解決する準備をする</summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// AllianceMissionMaster reads this stored repository, so replacing it changes every
			// later lookup.
			_masters = repository;
		}

		///<summary>ミッションマスタ を取得する。</summary>
		public AllianceMissionMaster AllianceMissionMaster{ get { return this.MasterRepository.GetAllianceMission(this.MasterId); }}
	}
}
