/*
 * Response record carrying a single SyncDifferences value, exposed to serialization at ordinal 0
 * with no numeric fields, so GetNumber always returns default(Number) and SetNumber does nothing.
 * Each of the two SetRepository calls stores its repository and forwards it to Sync. Items then
 * lets callers walk the sync difference items without knowing the record's shape.
 */
#pragma warning disable 612, 618
using System.Collections.Generic;

using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;




namespace Belsavio.DataModels
{
	#region AcquireSmithyInfoCraftedResponse
	/// <summary>
	/// データレコード クラスです。
	/// </summary>
	public class AcquireSmithyInfoCraftedResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
	{
		#region Constructor
		/// <summary>
		/// 既定のコンストラクタです。
		/// </summary>
		public AcquireSmithyInfoCraftedResponse() { }

		/// <summary>
		/// すべてのフィールドを設定するコンストラクタです。
		/// </summary>
		public AcquireSmithyInfoCraftedResponse(SyncDifferences sync)
		{
			Sync = sync;
		}
		#endregion

		#region Data member
		SyncDifferences _Sync;
		#endregion

		#region Data contract
		/// <summary>
		/// sync の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public SyncDifferences Sync
		{
			get { return this._Sync; }
			set { this._Sync = value; }
		}
		#endregion

		#region Serialize
		/// <summary>
		///  型情報を格納します。
		/// </summary>
		static AcquireSmithyInfoCraftedResponse()
		{
			// The only field is flagged non-numeric, which is why both number accessors below have
			// empty switches.
			TypeRepository.Register(
				typeof(AcquireSmithyInfoCraftedResponse),
				new ComplexTypeInfo(
					typeof(AcquireSmithyInfoCraftedResponse),
					new [] {
						new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
					},
					1473193798,
					() => new AcquireSmithyInfoCraftedResponse(),
					null)
			);
		}

		/// <summary>
		/// プロパティの値です。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <returns></returns>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Sync;
			}
			return null;
		}

		/// <summary>
		/// プロパティの値です。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <returns></returns>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			}
			return default(Number);
		}

		/// <summary>
		/// プロパティに値を設定します。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <param name="value">プロパティに設定する値</param>
		/// <returns></returns>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Any object that is not a SyncDifferences throws on the cast, but a null is
				// accepted.
				case 0: this.Sync = (SyncDifferences)value; break;
			}
		}

		/// <summary>
		/// プロパティに値を設定します。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <param name="value">プロパティに設定する値</param>
		/// <returns></returns>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
			}
		}
		#endregion

		#region Identifiable
		#endregion

		#region Master

		#endregion

		#region Dependent
		protected SyncRepository _inventories;
		protected MasterRepository _masters;

		MasterRepository MasterRepository { get { return this._masters; } }

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;

			// Sync is checked only here, so a Sync assigned after this call does not get the
			// repository unless SetRepository is called again.
			if (Sync != null) Sync.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;

			// Uses the same null guard as the SyncRepository overload. The two calls are separate,
			// and each must be made for Sync to receive both repositories.
			if (Sync != null) Sync.SetRepository(repository);
		}
		#endregion

		#region Item Enumerator
		/// <summary>
		/// 保持している全てのデータをシークエンシャルにアクセスする反復子です。
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// As an iterator, this body runs only when the sequence is enumerated, so Sync is
				// read at that moment and not when Items is fetched. A null Sync gives an empty
				// sequence.
				if (Sync != null)
				{
					foreach (var item in Sync.GetSyncDifferenceItems()) yield return item;
				}
			}
		}
		#endregion

		#region Extension

		#endregion
	}
	#endregion
}
#pragma warning restore 612, 618
