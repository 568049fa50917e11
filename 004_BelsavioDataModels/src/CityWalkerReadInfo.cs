/*
 * Record holding just an int id, registered with TypeRepository as a one-field complex type. Index
 * 0 reads and writes that id. IIdentifiable exposes it as an Identity.
 */
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;
using UniModule.UnityTools;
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
	#region CityWalkerReadInfo
	public class CityWalkerReadInfo : IRecordAccessor, IIdentifiable
	{
		public int Id { get; set; }

		public CityWalkerReadInfo()
		{ }

		public CityWalkerReadInfo(int id)
		{
			Id = id;
		}

		public CityWalkerReadInfo(CityWalkerReadInfo x)
			: this(x.Id)
		{}

		static CityWalkerReadInfo()
		{
			// One field at index 0, which Get and Set must match.
			TypeRepository.Register(typeof(CityWalkerReadInfo), new ComplexTypeInfo(typeof(CityWalkerReadInfo), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "id", 0) }, 813196883, New, null));
		}
		

		static CityWalkerReadInfo New()
		{
			return new CityWalkerReadInfo();
		}
		/// <summary>
		/// Any index other than 0 returns null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
				case 0: return Id;
			}
			return null;
		}

		/// <summary>
		/// Only index 0 is written. Unboxing a null value throws NullReferenceException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
			case 0:
					Id = (int)value;
				break;
			}
		}

		/// <summary>
		/// Converts the int Id into an Identity through an explicit cast.
		/// </summary>
		Identity IIdentifiable.Id { get { return (Identity)Id; } }
	}
	#endregion
}
