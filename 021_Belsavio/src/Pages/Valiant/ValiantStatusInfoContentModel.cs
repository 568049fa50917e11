/*
 * Turns one hero record into display-ready properties for the status info panel. The constructor
 * subscribes to the hero's item-changed notifications and also runs the same update on the current
 * item, so the properties are filled from the start and refreshed after every change. Each
 * property keeps its value inside one NotifyRecord struct and raises its change with a cached
 * argument whose name matches the property; the view's switch keys on that name. The subscription
 * is held in Disposables.
 */
using System.Linq;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.Valiant
{
    public class ValiantStatusInfoContentModel :
        DisposeOnDetachingBindableBase,
        IValiantStatusContentModel
    {
        /// <summary>
        /// Backing storage for every property. It must stay a mutable field, because the setters
        /// pass its members by ref and write into it in place; making it readonly would not let the
        /// setters take those refs.
        /// </summary>
        private NotifyRecord _value;
        private readonly User _player;

        public ValiantStatusInfoContentModel(
            INotifyItemChangedItem<Belsavio.DataModels.Valiant> valiant,
            User player)
        {
            _player = player;

            // Every later change to the hero reruns the full update with the same player.
            Disposables.Add(
                valiant.SubscribeItemChanged(x => UpdateValiant(x, _player))
            );

            // Initial fill; without it the properties would stay at their defaults until the first
            // change notification.
            UpdateValiant(valiant.Item, _player);
        }

        private struct NotifyRecord
        {
            public Belsavio.DataModels.Valiant Valiant;
            public string HeroName;
            public string HeroDescription;
            public int HeroImageId;
            public int HeroPower;
            public ILevelParameter LevelParameter;
            public string AbilityName;
            public AbilityContentModel[] AbilityContentModels;
        }

        /// <summary>
        /// One shared event-args instance per property avoids allocating on each notification. Each
        /// string must equal its property name, because the view matches PropertyName against
        /// nameof.
        /// </summary>
        private readonly static System.ComponentModel.PropertyChangedEventArgs ValiantProperty = new System.ComponentModel.PropertyChangedEventArgs("Valiant");
        private readonly static System.ComponentModel.PropertyChangedEventArgs HeroNameProperty = new System.ComponentModel.PropertyChangedEventArgs("HeroName");
        private readonly static System.ComponentModel.PropertyChangedEventArgs HeroDescriptionProperty = new System.ComponentModel.PropertyChangedEventArgs("HeroDescription");
        private readonly static System.ComponentModel.PropertyChangedEventArgs HeroImageIdProperty = new System.ComponentModel.PropertyChangedEventArgs("HeroImageId");
        private readonly static System.ComponentModel.PropertyChangedEventArgs HeroPowerProperty = new System.ComponentModel.PropertyChangedEventArgs("HeroPower");
        private readonly static System.ComponentModel.PropertyChangedEventArgs LevelParameterProperty = new System.ComponentModel.PropertyChangedEventArgs("LevelParameter");
        private readonly static System.ComponentModel.PropertyChangedEventArgs AbilityNameProperty = new System.ComponentModel.PropertyChangedEventArgs("AbilityName");
        private readonly static System.ComponentModel.PropertyChangedEventArgs AbilityContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs("AbilityContentModels");

        public Belsavio.DataModels.Valiant Valiant
        {
            get
            { return _value.Valiant; }
            set
            {
                // SetProperty receives the struct member by ref together with the cached args for
                // this property's notification.
                if (SetProperty(ref _value.Valiant, value, ValiantProperty))
                {
                }
            }
        }

        public string HeroName
        {
            get
            { return _value.HeroName; }
            set
            {
                if (SetProperty(ref _value.HeroName, value, HeroNameProperty))
                {
                }
            }
        }

        public string HeroDescription
        {
            get
            { return _value.HeroDescription; }
            set
            {
                if (SetProperty(ref _value.HeroDescription, value, HeroDescriptionProperty))
                {
                }
            }
        }

        public int HeroImageId
        {
            get
            { return _value.HeroImageId; }
            set
            {
                if (SetProperty(ref _value.HeroImageId, value, HeroImageIdProperty))
                {
                }
            }
        }

        public int HeroPower
        {
            get
            { return _value.HeroPower; }
            set
            {
                if (SetProperty(ref _value.HeroPower, value, HeroPowerProperty))
                {
                }
            }
        }

        public ILevelParameter LevelParameter
        {
            get
            { return _value.LevelParameter; }
            set
            {
                if (SetProperty(ref _value.LevelParameter, value, LevelParameterProperty))
                {
                }
            }
        }

        public string AbilityName
        {
            get
            { return _value.AbilityName; }
            set
            {
                if (SetProperty(ref _value.AbilityName, value, AbilityNameProperty))
                {
                }
            }
        }

        public AbilityContentModel[] AbilityContentModels
        {
            get
            { return _value.AbilityContentModels; }
            set
            {
                if (SetProperty(ref _value.AbilityContentModels, value, AbilityContentModelsProperty))
                {
                }
            }
        }

        /// <summary>
        /// Valiant is assigned first and then each derived field, all through their setters, in
        /// this order. Every call rebuilds LevelParameter and the ability models from the hero
        /// record, wrapping each ability display item in an AbilityContentModel; the array keeps
        /// the order of CreateFriendshipPointAbilityDisplay.
        /// </summary>
        private void UpdateValiant(Belsavio.DataModels.Valiant valiant, User player)
        {
            this.Valiant = valiant;

            HeroName = valiant.Name;
            HeroDescription = valiant.Description;
            HeroImageId = valiant.ImageId;
            HeroPower = valiant.Power;
            LevelParameter = valiant.CreateFriendshipPointLevelParameter();
            AbilityName = valiant.FriendshipPointAbilityName;
            AbilityContentModels = valiant.CreateFriendshipPointAbilityDisplay()
                .Select(x => new AbilityContentModel(x))
                .ToArray();
        }
    }
}
