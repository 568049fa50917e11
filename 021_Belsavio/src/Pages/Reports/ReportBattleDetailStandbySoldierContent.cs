/*
 * Renders one soldier row in a battle report list: a type icon, a tier icon, the name, the
 * quantity, and a background tint that alternates by row index.
 * ReportBattleDetailStandbySoldierContentModel reads type, tier, name and quantity straight from a
 * Soldier and its master data, and Index is its only settable value. The view follows the same
 * binding pattern as the other report content views. It does a full refresh when the data context
 * changes, refreshes one value at a time by property name, and does an initial fill at start.
 */
using GeneratedCommon.Data;
using System;
using System.Linq;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Reports
{
	[DataContextType(typeof(ReportBattleDetailStandbySoldierContentModel))]
	public class ReportBattleDetailStandbySoldierContent : CommonView, IDataContextType, IAssetConsumer
	{
		#region serialized
#pragma warning disable 0649
		[SerializeField] private Image _backgroundImage;
		[SerializeField] private Image _typeIconImage;
		[SerializeField] private Image _tierIconImage;
		[SerializeField] private Text _nameText;
		[SerializeField] private Text _valueText;
#pragma warning restore 0649
		#endregion

		#region field
		#endregion

		#region property
		Type IDataContextType.DataContextType
		{
			get { return typeof(ReportBattleDetailStandbySoldierContentModel); }
		}
		#endregion

		#region method
		public ReportBattleDetailStandbySoldierContentModel ViewModel
		{
			get { return (ReportBattleDetailStandbySoldierContentModel)DataContext; }
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}
		#endregion

		//----------------------------------------------------------------------------
		//                               privates
		//----------------------------------------------------------------------------
		#region method
		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				SetType(ViewModel.Type);
				SetTier(ViewModel.Tier);
				SetName(ViewModel.Name);
				SetQuantity(ViewModel.Quantity);
				SetIndex(ViewModel.Index);
			});

			// When the view model is null, the setters receive default(SoldierType), tier 0, a
			// null name, or 0 for quantity and index, so the update still runs.
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "Type":
						SetType(ViewModel == null ? default(SoldierType) : ViewModel.Type);
						break;
					case "Tier":
						SetTier(ViewModel == null ? 0 : ViewModel.Tier);
						break;
					case "Name":
						SetName(ViewModel == null ? null : ViewModel.Name);
						break;
					case "Quantity":
						SetQuantity(ViewModel == null ? 0L : ViewModel.Quantity);
						break;
					case "Index":
						SetIndex(ViewModel == null ? 0 : ViewModel.Index);
						break;
				}
			});

			if (ViewModel != null)
			{
				SetType(ViewModel.Type);
				SetTier(ViewModel.Tier);
				SetName(ViewModel.Name);
				SetQuantity(ViewModel.Quantity);
				SetIndex(ViewModel.Index);
			}
		}

		/// <summary>
		/// Icon loads are started asynchronously and not awaited, so the row's text updates
		/// immediately and the icons appear later.
		/// </summary>
		private void SetType(SoldierType value)
		{
			_typeIconImage.SetSoldierTypeIconAsync(this.GetAssetManager(), value).FireAndForget();
		}

		private void SetTier(int value)
		{
			_tierIconImage.SetSoldierTierIconAsync(this.GetAssetManager(), value).FireAndForget();
		}

		private void SetName(string value)
		{
			_nameText.text = value;
		}

		private void SetQuantity(long value)
		{
			_valueText.text = value.ToSeparateString();
		}

		/// <summary>
		/// Even indices get a half-opaque background and odd ones a fully transparent one, which
		/// gives striped rows. Example: index 0 gives alpha 0.5 and index 1 gives 0. A negative odd
		/// index such as -1 leaves remainder -1, so it also gets 0. Only alpha changes, and the
		/// image's RGB is kept. Rows with no background image skip this.
		/// </summary>
		private void SetIndex(int value)
		{
			if (_backgroundImage == null) return;
			var color = _backgroundImage.color;
			color.a = value % 2 == 0 ? 0.5f : 0f;
			_backgroundImage.color = color;
		}
		#endregion
	}

	public class ReportBattleDetailStandbySoldierContentModel : BindableBase, IIndexedContentModel
	{
		public ReportBattleDetailStandbySoldierContentModel(DataModels.Soldier soldier)
		{
			_soldier = soldier;
		}

		//静的データ
		#region field
		private DataModels.Soldier _soldier;
		#endregion

		#region property
		public SoldierType Type { get { return _soldier.SoldierMaster.Type; } }
		public int Tier { get { return _soldier.SoldierMaster.Tier; } }
		public string Name { get { return _soldier.SoldierMaster.Name; } }
		public long Quantity { get { return _soldier.Quantity; } }
		/// <summary>
		/// Index is the row position that SetIndex uses for striping. Setting it raises no property
		/// change, so a bound view only picks up a new value on its next full refresh.
		/// </summary>
		public int Index { get; set; }
		#endregion
	}
}
