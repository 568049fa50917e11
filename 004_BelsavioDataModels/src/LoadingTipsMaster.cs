/*
 * Defines the abstract base for loading tips, with the id, name, description and optional duration
 * that the drama-actor and image variants share. The static constructor registers the base with
 * its four fields and lists both subclasses. New maps a LoadingTipsMasterType discriminator to an
 * empty instance of the matching subclass, so a reader can pick the concrete type before filling
 * fields by index.
 */
using System;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public abstract class LoadingTipsMaster : IRecordAccessor, IIdentifiable
	{
		/// <summary>
		/// Subclasses override this. The base reports Invalid.
		/// </summary>
		public virtual LoadingTipsMasterType Discriminator
		{
			get
			{
				return LoadingTipsMasterType.Invalid;
			}
		}
		public Int32 Id { get; set; }
		public String Name { get; set; }
		public String Description { get; set; }
		public Double? Duration { get; set; }

		public LoadingTipsMaster()
		{
		}

		public LoadingTipsMaster(Int32 id, String name, String description, Double? duration)
		{
			Id = id;
			Name = name;
			Description = description;
			Duration = duration;
		}
		
		public LoadingTipsMaster(LoadingTipsMaster x) : this(x.Id, x.Name, x.Description, x.Duration) { }

		/// <summary>
		/// Any value other than DramaActor or Image, Invalid included, falls to the default branch
		/// and yields a DramaActor instance.
		/// </summary>
		public static LoadingTipsMaster New(LoadingTipsMasterType disc)
		{
			switch (disc)
			{
				case LoadingTipsMasterType.DramaActor: { return new LoadingTipsMasterDramaActor(); }
				case LoadingTipsMasterType.Image: { return new LoadingTipsMasterImage(); }
				default:
				{
					return new LoadingTipsMasterDramaActor();
				}
			}
		}
		static LoadingTipsMaster()
		{
			// The trailing array names the concrete subclasses registered under this base.
			TypeRepository.Register(typeof(LoadingTipsMaster), new MergedBaseTypeInfo(typeof(LoadingTipsMaster), new[] { new RecordFieldInfo(typeof(Int32), "id", 0), new RecordFieldInfo(typeof(String), "name", 1), new RecordFieldInfo(typeof(String), "description", 2), new RecordFieldInfo(typeof(Double?), "duration", 3) }, 1845356500, new[] { typeof(LoadingTipsMasterDramaActor), typeof(LoadingTipsMasterImage) }));
		}

		/// <summary>
		/// The abstract base cannot be instantiated, so this parameterless factory returns null.
		/// New(LoadingTipsMasterType) is the one that builds objects.
		/// </summary>
		private static LoadingTipsMaster New() { return null; }

		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: { return Id; }
				case 1: { return Name; }
				case 2: { return Description; }
				case 3: { return Duration; }
				default: { return null; }
			}
		}
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: { Id = (Int32)value; return; }
				case 1: { Name = (String)value; return; }
				case 2: { Description = (String)value; return; }
				case 3: { Duration = (Double?)value; return; }
			}
		}
		
		Identity IIdentifiable.Id
		{
			get
			{
				// Converts the integer Id to an Identity, so the public Id property and this
				// explicit interface member refer to the same key.
				return (Identity)Id;
			}
		}
	}
}
