/*
 * Defines a request carrying two integer keys, and a response that reports whether a job was
 * missing along with the sync differences from the call. Both structs register their field layout
 * with TypeRepository in a static constructor. They expose fields by index through Get and Set,
 * and numeric fields also through GetNumber and SetNumber. The response forwards SyncRepository
 * and MasterRepository to its SyncDifferences and exposes that object's difference items as an
 * ISyncDifferenceResponse.
 */
using System.Collections.Generic;

using GeneratedCommon;
using GeneratedCommon.Repository;

using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ジョブ完了情報取得リクエスト
	/// </summary>
	public partial struct GetJobCompletionInfoRequest:IRecordAccessor,IRecordNumberAccessor
	{
		/// <summary>
		/// ジョブID
		/// </summary>
		public int JobId { get; set; }

		/// <summary>
		/// 識別子
		/// </summary>
		public int Discriminator { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetJobCompletionInfoRequest(int jobId,int discriminator)
		{
			JobId = jobId;
			Discriminator = discriminator;
		}

		#region Serialization
		static GetJobCompletionInfoRequest()
		{
			// Both entries pass true, and both indices have numeric cases below; the indices here
			// must match the case labels of all four accessors.
			TypeRepository.Register(typeof(GetJobCompletionInfoRequest),new ComplexTypeInfo(
				typeof(GetJobCompletionInfoRequest),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(int),"job_id",0,true),
					new RecordFieldInfo(typeof(int),"discriminator",1,true),
				},
				1753112826,
				()=>new GetJobCompletionInfoRequest(),
				null
			));
		}
		unsafe object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return JobId;

				case 1:
					return Discriminator;

				default:
					return null;
			}
		}
		unsafe Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:
					return JobId;

				case 1:
					return Discriminator;

				default:
					return default(Number);
			}
		}
		/// <summary>
		/// These members are explicit interface implementations, so on a struct they act on a boxed
		/// copy; the caller must keep that box to see the change.
		/// </summary>
		unsafe void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					// Unboxing throws InvalidCastException unless value is a boxed int; indices
					// other than 0 and 1 are ignored.
					JobId = (int)value;
					break;

				case 1:
					Discriminator = (int)value;
					break;

			}
		}
		unsafe void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0:
					JobId = (int)value;
					break;

				case 1:
					Discriminator = (int)value;
					break;

			}
		}
		#endregion
	}

	/// <summary>
	/// ジョブ完了情報取得レスポンス
	/// </summary>
	public partial struct GetJobCompletionInfoResponse:IRecordAccessor,IRecordNumberAccessor,IDependent<SyncRepository>,IDependent<MasterRepository>,ISyncDifferenceResponse
	{
		/// <summary>
		/// WebAPI実行後の同期
		/// </summary>
		public SyncDifferences Sync { get; set; }

		/// <summary>
		/// ジョブが存在しない場合はTrue、存在する場合はFalse
		/// </summary>
		public bool? IsMissingJob { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetJobCompletionInfoResponse(SyncDifferences sync,bool? isMissingJob)
		{
			Sync = sync;
			IsMissingJob = isMissingJob;
		}

		#region Serialization
		static GetJobCompletionInfoResponse()
		{
			// Only is_missing_job passes true, and only index 1 has a numeric path below.
			TypeRepository.Register(typeof(GetJobCompletionInfoResponse),new ComplexTypeInfo(
				typeof(GetJobCompletionInfoResponse),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(SyncDifferences),"sync",0,false),
					new RecordFieldInfo(typeof(bool?),"is_missing_job",1,true),
				},
				1519484273,
				()=>new GetJobCompletionInfoResponse(),
				null
			));
		}
		unsafe object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Sync;

				case 1:
					return IsMissingJob;

				default:
					return null;
			}
		}
		unsafe Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				// Index 0 holds an object, so every index except 1 gives default(Number).
				case 1:
					return (Number)IsMissingJob;

				default:
					return default(Number);
			}
		}
		unsafe void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Sync = (SyncDifferences)value;
					break;

				case 1:
					IsMissingJob = (bool?)value;
					break;

			}
		}
		unsafe void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 1:
					IsMissingJob = (bool?)value;
					break;

			}
		}
		#endregion
		#region ISyncDifferenceResponse, IRepository
		/// <summary>
		/// The same SyncDifferences instance receives both repository types; a null Sync is
		/// skipped.
		/// </summary>
		unsafe void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if(Sync!=null)Sync.SetRepository(repository);
		}
		unsafe void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(Sync!=null)Sync.SetRepository(repository);
		}
		#endregion
		#region ISyncDifferenceResponse
		/// <summary>
		/// This is an iterator, so nothing runs until enumeration, and it works on a copy of the
		/// struct. A null Sync yields an empty sequence.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if(Sync!=null)
				{
					foreach(var s in Sync.GetSyncDifferenceItems())
					{
						yield return s;
					}
				}
			}
		}
		#endregion
	}
}
