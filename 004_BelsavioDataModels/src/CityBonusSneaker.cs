/*
 * Master record for a city bonus sneaker, holding id, image, name, voices, rarity, rewards and
 * drama id. The record is registered with TypeRepository and read or written by field index.
 * Constructors copy the voices array and deep-clone each reward. SetRepository stores the master
 * repository and passes it to every reward. DramaMaster uses that repository, so SetRepository
 * must be called before DramaMaster is read.
 */
using WelneLio.Inventories;
using GeneratedCommon.Dependency;
using System.Collections.Generic;
using System.Linq;
using UniModule.UnityTools;
using GeneratedCommon.Reflection;
using UniRx;
using Belsavio;
using GeneratedCommon;
using WelneLio.Commands.Exceptions;
using MinimumBridge.System;
using System.Threading.Tasks.Triggers;
using Bridge;
using MinimumBridge.System.Runtime;

namespace Belsavio.DataModels
{
	#region CityBonusSneaker
	public class CityBonusSneaker : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
	{
		/// <summary>
		/// Stays null until SetRepository is called. DramaMaster dereferences it.
		/// </summary>
		protected MasterRepository _masters;
		public int Id { get; set; }
		public int ImageId { get; set; }
		public string Name { get; set; }
		public string[] Voices { get; set; }
		public int Rarity { get; set; }
		public RewardPlan[] Rewards { get; set; }
		public int DramaId { get; set; }

		public CityBonusSneaker()
		{ }

		/// <summary>
		/// Voices is copied into a new array: a list of two names becomes a new two-element array
		/// holding the same strings. Rewards are deep-cloned one by one. A null sequence leaves
		/// that property null.
		/// </summary>
		public CityBonusSneaker(int id, int imageId, string name, IEnumerable<string> voices, int rarity, IEnumerable<RewardPlan> rewards, int dramaId)
		{
			Id = id;
			ImageId = imageId;
			Name = name;
			if (voices != null)
				Voices = voices.ToArray();
			Rarity = rarity;
			if (rewards != null)
				Rewards = rewards.Select(a => a.DeepClone()).ToArray();
			DramaId = dramaId;
		}

		/// <summary>
		/// Passing through the main constructor gives the copy its own Voices array and its own
		/// cloned RewardPlan objects.
		/// </summary>
		public CityBonusSneaker(CityBonusSneaker x)
			: this(x.Id, x.ImageId, x.Name, x.Voices, x.Rarity, x.Rewards, x.DramaId)
		{}

		static CityBonusSneaker()
		{
			// Field indices 0 to 6 must match the case labels in Get and Set.
			TypeRepository.Register(typeof(CityBonusSneaker), new ComplexTypeInfo(typeof(CityBonusSneaker), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "id", 0), new RecordFieldInfo(typeof(int), "image_id", 1), new RecordFieldInfo(typeof(string), "name", 2), new RecordFieldInfo(typeof(string[]), "voices", 3), new RecordFieldInfo(typeof(int), "rarity", 4), new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 5), new RecordFieldInfo(typeof(int), "drama_id", 6) }, -237285841, New, null));
		}
		

		static CityBonusSneaker New()
		{
			return new CityBonusSneaker();
		}
		object IRecordAccessor.Get(int index)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
				case 0: return Id;
				case 1: return ImageId;
				case 2: return Name;
				case 3: return Voices;
				case 4: return Rarity;
				case 5: return Rewards;
				case 6: return DramaId;
			}
			return null;
		}

		/// <summary>
		/// Arrays are stored by reference without copying, unlike in the constructor. Unboxing null
		/// into the int cases throws NullReferenceException. Unknown indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
			case 0:
					Id = (int)value;
				break;
			case 1:
					ImageId = (int)value;
				break;
			case 2:
					Name = (string)value;
				break;
			case 3:
					Voices = (string[])value;
				break;
			case 4:
					Rarity = (int)value;
				break;
			case 5:
					Rewards = (RewardPlan[])value;
				break;
			case 6:
					DramaId = (int)value;
				break;
			}
		}

		/// <summary>
		/// Only rewards already present receive the repository. An array assigned afterwards
		/// through Set gets none until this is called again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Rewards != null)
				DependentExtensions.SetRepository<RewardPlan, MasterRepository>(Rewards, repository);
		}

		/// <summary>
		/// Looks the drama up again on every read, using the current DramaId. Throws
		/// NullReferenceException if no repository has been set.
		/// </summary>
		public DramaMaster DramaMaster { get { return _masters.GetDrama(DramaId); } }
		/// <summary>
		/// Converts the int Id into an Identity through an explicit cast.
		/// </summary>
		Identity IIdentifiable.Id { get { return (Identity)Id; } }
	}
	#endregion
}
