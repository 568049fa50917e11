/*
 * Defines the shared state for alliance operation rows, plus an extension that gathers soldiers
 * from them. The base constructor sets the user, hero, soldiers, thumbnails and flags once, and
 * their private setters keep them fixed afterwards. Subclasses supply the Id, the job and its
 * progress, remaining time, marshaling and shortening state, and the cancel action. The _canceled
 * subject is exposed read-only as Canceled, and subclasses push into it when a cancel takes
 * effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.Common;
using Belsavio.Common.Profile;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Views.Hero;
using Belsavio.Views.Thumbnail;
using Belsavio.Views.User;
using SystemAsync;
using I2.Loc;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using UnityEngine;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.AllianceOperation
{
	public static class AllianceOperationDetailContentModelBaseExtensions
	{
		/// <summary>
		/// Collects soldiers only from rows whose IsMarshaling is false, so troops still on the
		/// move are left out, then combines them with Merge.
		/// </summary>
		public static IEnumerable<DataModels.Soldier> GetMarshaledSoldiers(this IEnumerable<AllianceOperationDetailContentModelBase> items)
		{
			return items.Where(x => !x.IsMarshaling).SelectMany(x => x.Soldiers).Merge();
		}
	}
	
	public abstract class AllianceOperationDetailContentModelBase : DisposeOnDetachingBindableBase, IIdentifiable
	{
		protected Subject<Null> _canceled = new Subject<Null>();

		protected AllianceOperationDetailContentModelBase(bool isPromoter, IUser user, ValiantInfo valiant, DataModels.Soldier[] soldiers, bool canCancel, bool isGuard)
		{
			User = user;
			Valiant = valiant;
			Soldiers = soldiers;
			
			// Rows with no user, such as guard rows, get a fixed system thumbnail, so
			// UserThumbnail is never null.
			UserThumbnail = user != null ? new UserThumbnailContentModel(user, true, ProfileDialogModel.MenuMode.VisibleAllianceButton) :
					(IUserThumbnailContentModel)new SystemThumbnailContentModel(AssetManagerExtensions.SystemThumbnailName.CrystalCastle);
			CanCancel = canCancel;
			HeroThumbnail = ToHeroContentModel(valiant, user);
			IsPromoter = isPromoter;
			IsGuard = isGuard;
		}

		public abstract Task CancelAsync(CancellationToken ct);

		/// <summary>
		/// Exposes the integer Id to the IIdentifiable interface as an Identity value.
		/// </summary>
		Identity IIdentifiable.Id { get { return Id.ToIdentity(); } }
		public abstract int Id { get; }
		
		public ValiantInfo Valiant { get; private set; }
		public DataModels.Soldier[] Soldiers { get; private set; }

		public bool IsPromoter { get; private set; }
		public bool IsGuard { get; private set; }
		public IUser User { get; private set; }

		public IUserThumbnailContentModel UserThumbnail { get; private set; }
		
		public HeroThumbnailContentModel HeroThumbnail { get; private set; }
		
		public abstract Job Job { get; }
		
		public abstract float? Progress { get; }
		
		private long? _quantity;
		/// <summary>
		/// Computed from Soldiers on the first read and cached; this stays correct because Soldiers
		/// is only set in the constructor.
		/// </summary>
		public long Quantity
		{
			get { return _quantity ?? (_quantity = Soldiers.GetQuantity()).Value; }
		}

		public abstract int? RemainderTime { get; }

		public bool CanCancel { get; private set; }
		
		public IObservable<Null> Canceled
		{
			get { return this._canceled; }
		}

		public abstract bool IsMarshaling { get; }

		public abstract bool CanUseShorteningItem { get; }

		/// <summary>
		/// A null valiant yields a null hero thumbnail, which the view responds to by hiding its
		/// hero slot.
		/// </summary>
		private HeroThumbnailContentModel ToHeroContentModel(ValiantInfo valiant, IUser user)
		{
			if (valiant == null) return HeroThumbnail = null;
			return HeroThumbnail = new HeroThumbnailContentModel(valiant, user, true, true);
		}
	}
}
