/*
 * Master record for a city place, with an int id and an optional inside flag. The two fields are
 * registered with TypeRepository and accessed by index through IRecordAccessor. The id is exposed
 * to IIdentifiable as an Identity.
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
	#region CityPlaceMaster
	public class CityPlaceMaster : IRecordAccessor, IIdentifiable
	{
		public int Id { get; set; }
		/// <summary>
		/// Nullable, so an unset value (null) stays distinct from false.
		/// </summary>
		public bool? IsInside { get; set; }

		public CityPlaceMaster()
		{ }

		public CityPlaceMaster(int id, bool? isInside)
		{
			Id = id;
			IsInside = isInside;
		}

		public CityPlaceMaster(CityPlaceMaster x)
			: this(x.Id, x.IsInside)
		{}

		static CityPlaceMaster()
		{
			// Indices 0 and 1 must match the case labels in Get and Set.
			TypeRepository.Register(typeof(CityPlaceMaster), new ComplexTypeInfo(typeof(CityPlaceMaster), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "id", 0), new RecordFieldInfo(typeof(bool?), "is_inside", 1) }, -155667584, New, null));
		}
		

		static CityPlaceMaster New()
		{
			return new CityPlaceMaster();
		}
		object IRecordAccessor.Get(int index)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
				case 0: return Id;
				case 1: return IsInside;
			}
			return null;
		}

		/// <summary>
		/// Case 1 accepts null. Case 0 unboxes, so null throws NullReferenceException. Other
		/// indices are ignored.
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
					IsInside = (bool?)value;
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
