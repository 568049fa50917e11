/*
 * Shows the summary of one research tree: an icon, a header naming the tree and the list of its
 * abilities, with a "none" label while that list is empty. The model is built from an
 * AbilityLearningTree and keeps base abilities, plus item abilities whose display format is
 * Absolute, each wrapped in an AbilityContentModel. The view redraws all three parts at start and
 * whenever the data context changes, and only the named part when a single property changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using UnityEngine.UI;
using WelneLio;
using GeneratedCommon.Data;

namespace Belsavio.Pages.Research
{
	[DataContextType(typeof(ResearchSummaryAbilityTreeContentModel))]
	public class ResearchSummaryAbilityTreeContent : CommonView,
		IDataContextType,
		IAssetConsumer
	{
		#region Fields
		[UnityEngine.SerializeField]
		private Image _iconImage;

		[UnityEngine.SerializeField]
		private Text _headerText;

		[UnityEngine.SerializeField]
		private ListView _contentListView;

		[UnityEngine.SerializeField]
		private Text _contentListText;
		#endregion

		public new ResearchSummaryAbilityTreeContentModel ViewModel => (ResearchSummaryAbilityTreeContentModel)DataContext;

		#region IDataContextType implementation
		System.Type IDataContextType.DataContextType => typeof(ResearchSummaryAbilityTreeContentModel);
		#endregion

		/// <summary>
		/// Subscribes to context changes and property changes, then applies the current model at
		/// once, so a model already present when the view starts is shown without waiting for an
		/// event.
		/// </summary>
		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) { return; }
				SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
				SetName(ViewModel == null ? null : ViewModel.Name);
				SetAbilityContentModels(ViewModel == null ? null : ViewModel.AbilityContentModels);
			});
			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					// These strings must match the names in the model's cached
					// PropertyChangedEventArgs; if one side is renamed and not the other, updates
					// to that part stop.
					switch (value.EventArgs.PropertyName)
					{
						case "ImageId":
							SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
							break;
						case "Name":
							SetName(ViewModel == null ? null : ViewModel.Name);
							break;
						case "AbilityContentModels":
							SetAbilityContentModels(ViewModel == null ? null : ViewModel.AbilityContentModels);
							break;
					}
				});
			if (ViewModel != null)
			{
				SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
				SetName(ViewModel == null ? null : ViewModel.Name);
				SetAbilityContentModels(ViewModel == null ? null : ViewModel.AbilityContentModels);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();

			// Sets the text of the empty-list label; SetAbilityContentModels decides whether that
			// label is visible.
			_contentListText.text = ScriptLocalization.TermDefinition_Common.None;
		}

		private void SetImageId(int value)
		{
			_iconImage.SetResearchTreeIconAsync(this.GetAssetManager(), value);
		}

		private void SetName(string value)
		{
			// The tree name is inserted into a localized format; a null name becomes an empty
			// string in the header.
			_headerText.text = string.Format(ScriptLocalization.TermDefinition_ResearchSummaryAbilityTreeContent.ResearchAchievementFormat, value);
		}

		private void SetAbilityContentModels(AbilityContentModel[] value)
		{
			// A null or empty array shows the "none" label; a non-empty array hides it and fills
			// the list.
			_contentListText.gameObject.SetActive(!value.EmptyIfNull().Any());
			_contentListView.DataContext = value;
		}
	}

	public class ResearchSummaryAbilityTreeContentModel : BindableBase
	{
		public ResearchSummaryAbilityTreeContentModel(AbilityLearningTree tree)
		{
			this.ImageId = tree.ImageId;
			this.Name = tree.Name;

			// The && binds tighter than ||, so base abilities are always kept, item abilities are
			// kept only when their display format is Absolute, and every other type is dropped.
			var abilityDisplays = AbilityDisplay
				.Create(
					tree.GetAbilityDictionary().Items
						.Where(x =>
							x.Index.Type == AbilityType.Base ||
							x.Index.Type == AbilityType.Item && tree.Masters.GetAbilityDisplay(x.Index).FormatType == AbilityDisplayFormatType.Absolute),
					tree.Masters);

			this.AbilityContentModels = abilityDisplays
				.Select(x => new AbilityContentModel(x))
				.ToIndexedArray();
		}

		#region Data

		static readonly PropertyChangedEventArgs ImageIdProperty = new PropertyChangedEventArgs("ImageId");
		static readonly PropertyChangedEventArgs NameProperty = new PropertyChangedEventArgs("Name");
		static readonly PropertyChangedEventArgs AbilityContentModelsProperty = new PropertyChangedEventArgs("AbilityContentModels");
		#region ImageId

		public int ImageId
		{
			get { return _value.ImageId; }
			set { SetProperty(ref _value.ImageId, value, ImageIdProperty); }
		}
		#endregion

		#region Name

		public string Name
		{
			get { return _value.Name; }
			set { SetProperty(ref _value.Name, value, NameProperty); }
		}
		#endregion

		#region AbilityContentModels

		public AbilityContentModel[] AbilityContentModels
		{
			get { return _value.AbilityContentModels; }
			set { SetProperty(ref _value.AbilityContentModels, value, AbilityContentModelsProperty); }
		}
		#endregion
		#endregion

		/// <summary>
		/// Holds the values behind the three properties; SetProperty writes into these fields by
		/// reference and raises the change with the matching cached event args.
		/// </summary>
		NotifyRecord _value;
		private struct NotifyRecord
		{
			public int ImageId;
			public string Name;
			public AbilityContentModel[] AbilityContentModels;
		}
	}
}
