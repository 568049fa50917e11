/*
 * Describes a bonus character that appears in the city: image ids, name, voice paths, rarity,
 * reward plans and a drama id, mapped to indices 0 to 7 for the reflection serializer. The five
 * int fields also go through the Number accessors. After loading, the master repository is handed
 * in through SetRepository. It is kept for the DramaMaster lookup and passed on to each reward
 * plan.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    // 街のおまけとして出現する人型
    public class CityBonusSneaker : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
		public int Id { get; set; }
        // 画像等を管理するID（一部スニーカーと共通）
		public int ImageId { get; set; }
        // おまけキャラメッセージのアイコン画像ID
		public int MessageIconImageId { get; set; }
        // おまけ発生時のタイトルや、おまけログのステータス状況に記入されるキャラ名
		public string Name { get; set; }
        // 挨拶時にランダム発生させる際の音声パス
		public string[] Voices { get; set; }
        // 発生レア度
		public int Rarity { get; set; }
        // ポイントの報酬一覧（複数指定可能、ランダム）
		public RewardPlan[] Rewards { get; set; }
		/// <summary>
		/// Key for the DramaMaster lookup below, resolved against the master repository on each
		/// read.
		/// </summary>
		public int DramaId { get; set; }

		static CityBonusSneaker()
		{
			// The fields flagged true (indices 0, 1, 2, 5 and 7) are exactly those listed in
			// GetNumber and SetNumber. A new field needs the same index in the registration, Get
			// and Set, and also in the Number methods if it is numeric.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(CityBonusSneaker), new ComplexTypeInfo(typeof(CityBonusSneaker),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true),
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "image_id", 1, true),
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "message_icon_image_id", 2, true),
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 3, false),
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string[]), "voices", 4, false),
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "rarity", 5, true),
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(RewardPlan[]), "rewards", 6, false),
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "drama_id", 7, true) },
				-1845293035, () => new CityBonusSneaker(), null));
		}

		public CityBonusSneaker()
		{
		}

		public CityBonusSneaker(int id, int imageId, int messageIconImageId, string name, string[] voices, int rarity, RewardPlan[] rewards, int dramaId)
		{
			Id = id;
			ImageId = imageId;
			MessageIconImageId = messageIconImageId;
			Name = name;
			Voices = voices;
			Rarity = rarity;
			Rewards = rewards;
			DramaId = dramaId;
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Id;

				case 1:
					return ImageId;

				case 2:
					return MessageIconImageId;

				case 3:
					return Name;

				case 4:
					return Voices;

				case 5:
					return Rarity;

				case 6:
					return Rewards;

				case 7:
					return DramaId;

				default:
					return null;
			}
		}

		Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:
					return Id;

				case 1:
					return ImageId;

				case 2:
					return MessageIconImageId;

				case 5:
					return Rarity;

				case 7:
					return DramaId;

				// Indices 3, 4 and 6 hold a string or arrays and so fall to default(Number).
				default:
					return default(Number);
			}
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Id = (int)value;
					break;

				case 1:
					ImageId = (int)value;
					break;

				case 2:
					MessageIconImageId = (int)value;
					break;

				case 3:
					Name = (string)value;
					break;

				case 4:
					// The array reference is stored as given, so later changes to the caller's
					// array show up here.
					Voices = (string[])value;
					break;

				case 5:
					Rarity = (int)value;
					break;

				case 6:
					Rewards = (RewardPlan[])value;
					break;

				case 7:
					DramaId = (int)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0:
					Id = (int)value;
					break;

				case 1:
					ImageId = (int)value;
					break;

				case 2:
					MessageIconImageId = (int)value;
					break;

				case 5:
					Rarity = (int)value;
					break;

				case 7:
					DramaId = (int)value;
					break;
			}
		}

		Identity IIdentifiable.Id { get { return Id.ToIdentity(); } }

		/// <summary>
		/// Null until SetRepository runs; protected, so subclasses can reach the repository too.
		/// </summary>
		protected MasterRepository _masters = null;

		private MasterRepository MasterRepository { get { return _masters; } }

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
				// Reward plans receive the same repository, and a null Rewards array is skipped.
				// Voices hold plain strings and get none.
				if(Rewards != null)
					((IEnumerable<RewardPlan>)Rewards).SetRepository(repository);
		}

		/// <summary>
		/// Calls GetDrama on every access without caching. Reading it before SetRepository calls
		/// GetDrama on a null repository, which throws NullReferenceException.
		/// </summary>
		public DramaMaster DramaMaster { get { return MasterRepository.GetDrama(DramaId); } }
	}
}
