/*
 * Model for one hero row. It holds an item that reports its own changes and copies the thumbnail,
 * life, capacity and name from it on each update, then computes whether the hero can be assigned.
 * Update runs on first attach, on every ItemUpdated, and through the internal Update() overload.
 * Availability is checked in a fixed priority order, and the first match wins.
 */
using System;

using Belsavio.DataModels;

using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using Belsavio.Views.Hero;
using Belsavio.Pages.March;

namespace Belsavio.Pages.Field
{
	public class FieldMarchValiantContentModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// cannotMarshall forces the CannotMarshall result regardless of the hero's state.
		/// </summary>
		public FieldMarchValiantContentModel(INotifyItemChangedItem<DataModels.Valiant> valiant, bool cannotMarshall, bool isSelected = false)
		{
			_cannotMarshall = cannotMarshall;
			IsSelected = isSelected;
			_valiant = valiant;
		}

		protected override void OnFirstAttaching()
		{
			// The subscription is made before the first Update, and every later item change runs
			// Update again.
			Disposables.Add(_valiant.ItemUpdated().Subscribe(x => Update(x)));

			Update(_valiant.Item);
		}

		/// <summary>
		/// Lets code in the same assembly recompute everything, including Availability, without an
		/// item notification.
		/// </summary>
		internal void Update() { Update(_valiant.Item); }

		/// <summary>
		/// Only Availability goes through SetProperty here. HeroThumbnail, Life, MaxLife and Name
		/// are plain auto-properties set without a notification in this method.
		/// </summary>
		private void Update(DataModels.Valiant valiant)
		{
			Instance = valiant;
			// A new thumbnail model is created on every update.
			HeroThumbnail = new HeroThumbnailContentModel(valiant.Info, null, false, true);
			Life = valiant.Life.Current;
			MaxLife = valiant.Life.Capacity;
			Name = valiant.Name;
			Availability = GetValiantAvailability();
		}

		#region HeroThumbnail

		public HeroThumbnailContentModel HeroThumbnail
		{
			get;
			private set;
		}

		#endregion

		#region Name

		public string Name
		{
			get;
			private set;
		}

		#endregion

		#region Life

		public float Life
		{
			get;
			private set;
		}

		#endregion

		#region MaxLife

		public float MaxLife
		{
			get;
			private set;
		}

		#endregion

		#region IsSelected

		private bool _isSelected;
		public bool IsSelected
		{
			get { return _isSelected; }
			set { SetProperty(ref _isSelected, value); }
		}
		#endregion


		public DataModels.Valiant Instance
		{
			get; private set;
		}

		/// <summary>
		/// Reads Instance directly, so it requires a completed Update.
		/// </summary>
		public int Id { get { return Instance.Id; } }

		#region Availability
		private ValiantAvailability _availability;

		/// <summary>
		/// 配属有効性
		/// </summary>
		public ValiantAvailability Availability
		{
			get { return _availability; }
			private set { SetProperty(ref _availability, value); }
		}

		/// <summary>
		/// 配属可能かどうか
		/// </summary>
		/// <returns></returns>
		private ValiantAvailability GetValiantAvailability()
		{
			// Order matters. A Rally job yields RallyPreparation even for a captured hero, any job
			// type not listed yields OnMarch, and hero status is checked only when there is no job
			// and Instance is a ValiantHero.
			if (_cannotMarshall) { return ValiantAvailability.CannotMarshall; }
			var jobObject = Instance.OperationalJob;

			if (jobObject != null && jobObject.OperationType == OperationType.GoBack) { return ValiantAvailability.GoBack; }
			if (jobObject != null && jobObject.OperationType == OperationType.OnCollection) { return ValiantAvailability.OnCollection; }
			if (jobObject != null && jobObject.OperationType == OperationType.Rally) { return ValiantAvailability.RallyPreparation; }
			if (jobObject != null) { return ValiantAvailability.OnMarch; }

			var hero = Instance as ValiantHero;
			if (hero != null)
			{
				if (hero.StatusType == HeroStatusType.Captured) { return ValiantAvailability.Captured; }
				if (hero.StatusType == HeroStatusType.Sealed) { return ValiantAvailability.Sealed; }
				if (hero.StatusType == HeroStatusType.Dead) { return ValiantAvailability.Dead; }
			}

			return ValiantAvailability.Available;
		}

		private readonly INotifyItemChangedItem<DataModels.Valiant> _valiant;

		private bool _cannotMarshall;

		#endregion
	}
}
