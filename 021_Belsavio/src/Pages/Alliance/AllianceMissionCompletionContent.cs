/*
 * Displays one completed alliance mission: the view shows the title text and an icon chosen from
 * the rarity, and a small model carries those two values.
 */
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using System;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Alliance
{
	[DataContextType(typeof(AllianceMissionCompletionContentModel))]
	public class AllianceMissionCompletionContent : CommonView, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		private Image _iconImage = default;
		[SerializeField]
		private Text _titleText = default;

        Type IDataContextType.DataContextType => typeof(AllianceMissionCompletionContentModel);

        public new AllianceMissionCompletionContentModel ViewModel => (AllianceMissionCompletionContentModel) DataContext;

        /// <summary>
        /// Applies the view model once at start and again on each data context change; a null
        /// context leaves the display as it is.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null)
                    return;

                SetTitle(this.ViewModel?.Title);
                SetRarity(this.ViewModel?.Rarity ?? 0);
            });

            if (this.ViewModel != null)
            {
                SetTitle(this.ViewModel?.Title);
                SetRarity(this.ViewModel?.Rarity ?? 0);
            }
        }

        /// <summary>
        /// The base start runs before the bindings are set up.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetTitle(string value)
		{
			_titleText.text = value;
		}

		private void SetRarity(int value)
		{
            // The icon load is started but not awaited.
            _iconImage.SetAllianceMissionIconAsync(this.GetAssetManager(), value);
        }
	}

	/// <summary>
	/// Title and rarity are fixed by the constructor, since their setters are private.
	/// </summary>
	public class AllianceMissionCompletionContentModel
	{
		public AllianceMissionCompletionContentModel(string title, int rarity)
		{
			this.Title = title;
			this.Rarity = rarity;
		}

		public string Title { get; private set; }
		public int Rarity { get; private set; }
	}
}
