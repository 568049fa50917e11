/*
 * Shows a building job's shortening button. The ability value sets the button's label, sprite and
 * sound, and the button is hidden for abilities it does not handle. A click is forwarded through
 * _Click with this view as the argument. The ability is pushed from
 * CityBuildingJobShorteningAbilityContentModel when the data is set, and again when a
 * JobShorteningAbility change arrives from the source.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Belsavio.Pages.City
{
	[DataContextType(typeof(CityBuildingJobShorteningAbilityContentModel))]
	public class CityBuildingJobShorteningAbilityContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
        #region Private Fields

        #region Inspector Assigned Fields

        [SerializeField]
        private CommonButton _shorteningButton;

        [SerializeField]
        private Image _buttonImage;

        /// <summary>
        /// Index 0 is used for CompleteInstantly and index 1 for RequestAllianceHelp, so the list
        /// needs at least two entries.
        /// </summary>
        [SerializeField]
        private List<Sprite> _buttonSprites;

        #endregion Inspector Assigned Fields

        #endregion Private Fields

        public CityBuildingJobShorteningAbilityContent()
            : base()
        {
        }

        #region Public Properties

        Type IDataContextType.DataContextType 
        {
            get
            {
                return typeof(CityBuildingJobShorteningAbilityContentModel);
            }
        }

        /// <summary>
        /// The button gets a fixed name, and each click re-emits through _Click with this view.
        /// </summary>
        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            _shorteningButton.Click.Subscribe(_ =>
            {
                _Click.OnNext(this);
            });
            _shorteningButton.Name = "CityBuildingJobShorteningAbilityButton";
        }

        /// <summary>
        /// The button is activated and labelled first; the default branch may then hide it again.
        /// Example: RequestAllianceHelp shows sprite 1 with the RequestAllianceHelp sound. Any
        /// other value leaves the label set but hides the button.
        /// </summary>
        [BindingProperty("JobShorteningAbility")]
        public DataModels.JobShorteningAbility JobShorteningAbility
        {
            set 
            {
                _shorteningButton.gameObject.SetActive(true);
                _shorteningButton.Label = value.Format();
                switch (value)
                {
                    case DataModels.JobShorteningAbility.CompleteInstantly:
                        _buttonImage.sprite = _buttonSprites[0];
                        _shorteningButton.Sound = SoundEffectNames.CompleteJobInstantly;
                        break;
                    case DataModels.JobShorteningAbility.RequestAllianceHelp:
                        _buttonImage.sprite = _buttonSprites[1];
                        _shorteningButton.Sound = SoundEffectNames.RequestAllianceHelp;
                        break;
                    default:
                        _shorteningButton.gameObject.SetActive(false);
                        break;
                }
            }
        }

        public CityBuildingJobShorteningAbilityContentModel ViewModel
        {
            get { return (CityBuildingJobShorteningAbilityContentModel)DataContext; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// A null source, or a destroyed component through Unity's null check, returns before the
        /// base runs. A model of the wrong type throws InvalidCastException. The base runs first,
        /// then the ability is pushed.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }

            var s = source as CityBuildingJobShorteningAbilityContentModel;
            if (s == null)
            {
                throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.Pages.City.CityBuildingJobShorteningAbilityContentModel");
            }

            base.SetData(source);

            SetData(s);
        }

        private void SetData(CityBuildingJobShorteningAbilityContentModel data)
        {
            JobShorteningAbility = data.JobShorteningAbility;
        }
        #endregion Public Methods

        #region Events Handling

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var b = this.DataContext as CityBuildingJobShorteningAbilityContentModel;
            if (b == null)
            {
                return;
            }
        }

        /// <summary>
        /// Only the JobShorteningAbility property is handled. Other names and non-matching contexts
        /// are left to the base.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var b = this.DataContext as CityBuildingJobShorteningAbilityContentModel;
            if (b == null)
            {
                return;
            }
            if (e.PropertyName == "JobShorteningAbility")
            {
                JobShorteningAbility = b.JobShorteningAbility;
            }
        }
        #endregion Events Handling
    }
}
