/*
 * Exposes the cared-for hero's thumbnail id, level parameters and status for the header. On first
 * attach it fills all four properties from the current hero. It refills them whenever the hero
 * item changes and whenever the home world age info changes. Both subscriptions go into
 * Disposables. A world change only triggers a rebuild from the current hero; the world info itself
 * is never read here.
 */
#nullable enable
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using System;
using System.Reactive.Linq;
using Belsavio.Controls;

namespace Belsavio.Common.Header
{
    public class HeaderHeroViewModel : DisposeOnDetachingBindableBase
    {
        #region private fields
        INotifyItemChangedItem<Valiant> _hero;
        INotifyItemChangedItem<WorldAgeInfo> _homeWorldAgeInfo;
        int _thumbnailImageId;
        ILevelParameter? _heroLevelParameter;

        ILevelParameter? _heroFriendshipPointLevelParameter;

        HeroStatusType _heroStatusType;

        #endregion

        public HeaderHeroViewModel(INotifyItemChangedItem<Valiant> hero, INotifyItemChangedItem<WorldAgeInfo> homeWorldAgeInfo)
        {
            _hero = hero;
            _homeWorldAgeInfo = homeWorldAgeInfo;
        }

        #region init & uninit
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // The first fill happens before subscribing, so the properties have values even if no
            // change event ever fires.
            UpdateData(_hero.Item);

            // 現在お世話しているヒーローが切り替わるか
            Disposables.Add(_hero.Changed.Subscribe(x =>
            {
                UpdateData(x.Item);
            }));
            // 表示されているhomeの世界が切り替わったか
            Disposables.Add(_homeWorldAgeInfo.Changed.Subscribe(x =>
            {
                // The event payload is ignored; all properties are rebuilt from the hero item as
                // it is now.
                UpdateData(_hero.Item);
            }));
        }
        #endregion

        public int ThumbnailImageId
        {
            get { return _thumbnailImageId; }
            private set { SetProperty(ref _thumbnailImageId, value); }
        }

        public ILevelParameter? HeroLevelParameter
        {
            get { return _heroLevelParameter; }
            private set { SetProperty(ref _heroLevelParameter, value); }
        }

        public ILevelParameter? HeroFriendshipPointLevelParameter
        {
            get { return _heroFriendshipPointLevelParameter; }
            private set { SetProperty(ref _heroFriendshipPointLevelParameter, value); }
        }

        public HeroStatusType HeroStatusType
        {
            get { return _heroStatusType; }
            private set { SetProperty(ref _heroStatusType, value); }
        }

        void UpdateData(Valiant valiant)
        {
            // With no hero, the properties keep their previous values instead of being cleared.
            if (valiant == null)
            {
                return;
            }

            this.ThumbnailImageId = valiant.ImageId;
            // New level parameter objects are created on every refresh, including refreshes caused
            // only by a world change.
            this.HeroLevelParameter = valiant.CreateLevelParameter();
            this.HeroFriendshipPointLevelParameter = valiant.CreateFriendshipPointLevelParameter();

            // The cast throws InvalidCastException if IsHero is true for an object that is not a
            // ValiantHero.
            if (valiant.IsHero)
            {
                var valiantHero = (ValiantHero)valiant;
                this.HeroStatusType = valiantHero.StatusType;
            }
            else
            {
                // Non-hero valiants reset the status to the enum's default value.
                this.HeroStatusType = default;
            }
        }
    }
}
