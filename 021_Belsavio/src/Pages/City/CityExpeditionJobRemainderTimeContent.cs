/*
 * Shows an expedition job's progress as a type icon, the remaining time as text and a progress
 * slider, all taken from a JobContentModel. After the base start, OnStart subscribes to data
 * context changes, which refresh all three parts. It also subscribes to source property changes,
 * where only Type, RemainderTime and Progress cause a refresh and other names are ignored. It then
 * refreshes once right away, because the data context can already be set before Start runs.
 */
namespace Belsavio.Pages.City
{
    using System;
    using System.Collections.Generic;
    using WelneLio;
    using WelneLio.UI.Controls;
    using WelneLio.UI.Controls.BindingTarget;
    using UnityEngine;
    using UnityEngine.UI;

    [DataContextType(typeof(Models.JobContentModel))]
    public class CityExpeditionJobRemainderTimeContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Slider _progressSlider;

        [SerializeField]
        private Text _remainderTimeText;

        [SerializeField]
        private Image _iconImage;

        [SerializeField]
        private List<Sprite> _iconSprites;

        Type IDataContextType.DataContextType
        {
            get { return typeof(Models.JobContentModel); }
        }

        public Models.JobContentModel ViewModel
        {
            get { return (Models.JobContentModel)this.DataContext; }
        }

        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null)
                {
                    return;
                }

                this.SetType(this.ViewModel == null ? default(DataModels.JobType) : this.ViewModel.Type);
                this.SetRemainderTime(this.ViewModel == null ? 0 : this.ViewModel.RemainderTime);
                this.SetProgress(this.ViewModel == null ? 0f : this.ViewModel.Progress);
            });

            // Property names are matched as strings, so a renamed model property silently stops
            // refreshing its part without any compile error.
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "ShorteningAbility":
                    case "CanCancel":
                    case "DetailVisible":
                    case "Job":
                    case "Id":
                        {
                            break;
                        }

                    case "Type":
                        {
                            this.SetType(this.ViewModel == null ? default(DataModels.JobType) : this.ViewModel.Type);
                            break;
                        }

                    case "RemainderTime":
                        {
                            this.SetRemainderTime(this.ViewModel == null ? 0 : this.ViewModel.RemainderTime);
                            break;
                        }

                    case "IsRemoved":
                        {
                            break;
                        }

                    case "Progress":
                        {
                            this.SetProgress(this.ViewModel == null ? 0f : this.ViewModel.Progress);
                            break;
                        }
                }
            });

            if (this.ViewModel != null)
            {                
                this.SetType(this.ViewModel == null ? default(DataModels.JobType) : this.ViewModel.Type);
                this.SetRemainderTime(this.ViewModel == null ? 0 : this.ViewModel.RemainderTime);
                this.SetProgress(this.ViewModel == null ? 0f : this.ViewModel.Progress);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
        }

        /// <summary>
        /// The value is a count of seconds; for example, 90 becomes a 1-minute-30-second TimeSpan
        /// before the Format extension renders it.
        /// </summary>
        private void SetRemainderTime(int value)
        {
            _remainderTimeText.text = TimeSpan.FromSeconds(value).Format();
        }

        /// <summary>
        /// Unity's Slider clamps the assigned value to its min/max range.
        /// </summary>
        private void SetProgress(float value)
        {
            _progressSlider.value = value;
        }

        /// <summary>
        /// Builds the sprite name from the enum member's name, so a member named X gives
        /// "SmallIcon_X", and looks that name up in the serialized _iconSprites list.
        /// </summary>
        private void SetType(DataModels.JobType value)
        {
            string assetName = string.Format("SmallIcon_{0}", value.ToString());
            _iconImage.SetSprite(_iconSprites, assetName, false);
        }
    }
}
