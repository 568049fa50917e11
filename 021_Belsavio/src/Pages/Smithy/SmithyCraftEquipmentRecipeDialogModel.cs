/*
 * Backs the dialog that shows one equipment's crafting recipe at a chosen grade. The constructor
 * narrows the game's recipe masters to that equipment and records its grade range, but builds
 * nothing that is shown. The first attach runs Invalidate, and so do ChangeGrade and
 * CraftAndRefresh later; Invalidate finds the recipe of the grade and rebuilds every bound value
 * from a fresh CraftEquipmentInfo. All bound values live in one NotifyRecord field, and each
 * setter raises its change through a cached event argument. ShowAndHideForResult shows the dialog
 * modally and filters the material id it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Equipment;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Smithy
{
	using Equipment = Belsavio.DataModels.Equipment;

	public class SmithyCraftEquipmentRecipeDialogModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// Holds the backing fields of every notifying property in one struct; the setters pass a
		/// ref to its fields, so SetProperty writes them in place inside this object.
		/// </summary>
		private SmithyCraftEquipmentRecipeDialogModel.NotifyRecord _value;

		public int CurrentGrade
		{
			get { return _value.CurrentGrade; }
			set { SetProperty(ref _value.CurrentGrade, value, CurrentGradeProperty); }
		}

		public string DialogTitle
		{
			get { return _value.DialogTitle; }
			set { SetProperty(ref _value.DialogTitle, value, DialogTitleProperty); }
		}

		public EquipmentContentModel EquipmentThumbnail
		{
			get { return _value.EquipmentThumbnail; }
			set { SetProperty(ref _value.EquipmentThumbnail, value, EquipmentThumbnailProperty); }
		}

		public SmithyEquipmentModel SmithyEquipment
		{
			get { return _value.SmithyEquipment; }
			set { SetProperty(ref _value.SmithyEquipment, value, SmithyEquipmentProperty); }
		}

		public IItemSufficiency<Equipment> EquipmentSufficiency
		{
			get { return _value.EquipmentSufficiency; }
			set { SetProperty(ref _value.EquipmentSufficiency, value, EquipmentSufficiencyProperty); }
		}

		public ItemSufficiencyContentModel<DataModels.Material>[] ItemSufficiencies
		{
			get { return _value.ItemSufficiencies; }
			set { SetProperty(ref _value.ItemSufficiencies, value, ItemSufficienciesProperty); }
		}

		public CraftEquipmentInfo CraftEquipmentInfo
		{
			get { return _value.CraftEquipmentInfo; }
			set { SetProperty(ref _value.CraftEquipmentInfo, value, CraftEquipmentInfoProperty); }
		}

		public AbilityContentModel[] EquipmentAbilities
		{
			get { return _value.EquipmentAbilities; }
			set { SetProperty(ref _value.EquipmentAbilities, value, EquipmentAbilitiesProperty); }
		}

		public IEnumerable<EquipmentRecipeMaster> EquipmentRecipes { get; private set; }

		public int MinGrade { get; private set; }

		public int MaxGrade { get; private set; }

		private readonly GameModel _game;

		private readonly int _equipmentMasterId;

		private readonly int _defaultGrade;

		/// <summary>
		/// Each of these is created once per property and reused on every change, so a notification
		/// doesn't allocate new event arguments.
		/// </summary>
		private static readonly PropertyChangedEventArgs CurrentGradeProperty = new PropertyChangedEventArgs("CurrentGrade");

		private static readonly PropertyChangedEventArgs DialogTitleProperty = new PropertyChangedEventArgs("DialogTitle");

		private static readonly PropertyChangedEventArgs EquipmentThumbnailProperty = new PropertyChangedEventArgs("EquipmentThumbnail");

		private static readonly PropertyChangedEventArgs SmithyEquipmentProperty = new PropertyChangedEventArgs("SmithyEquipment");

		private static readonly PropertyChangedEventArgs EquipmentSufficiencyProperty = new PropertyChangedEventArgs("EquipmentSufficiency");

		private static readonly PropertyChangedEventArgs ItemSufficienciesProperty = new PropertyChangedEventArgs("ItemSufficiencies");

		private static readonly PropertyChangedEventArgs CraftEquipmentInfoProperty = new PropertyChangedEventArgs("CraftEquipmentInfo");

		private static readonly PropertyChangedEventArgs EquipmentAbilitiesProperty = new PropertyChangedEventArgs("EquipmentAbilities");

		public SmithyCraftEquipmentRecipeDialogModel(GameModel game, int equipmentMasterId, int grade)
		{
			_game = game;
			_equipmentMasterId = equipmentMasterId;

			// Where is deferred: the query stays tied to the masters and is filtered again each
			// time it is enumerated, here by Min and Max and later by each First in Invalidate.
			EquipmentRecipes = _game.Masters.EquipmentRecipes.Where(x => x.EquipmentMasterId == _equipmentMasterId);
			// Min and Max throw InvalidOperationException when the equipment has no recipe, so the
			// id must match at least one recipe master; with recipe grades 1, 2 and 3, MinGrade is
			// 1 and MaxGrade is 3.
			MinGrade = EquipmentRecipes.Min(x => x.Grade);
			MaxGrade = EquipmentRecipes.Max(x => x.Grade);
			// Kept until the first attach, which is where Invalidate first uses it.
			_defaultGrade = grade;
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();
			// Shown values are built only here, on the first attach, not in the constructor.
			this.Invalidate(_defaultGrade);
		}

		private void Invalidate(int grade)
		{
			// Set before the lookup, so if First below throws for a grade with no recipe,
			// CurrentGrade already holds that grade.
			CurrentGrade = grade;

			var master = EquipmentRecipes.First(x => x.Grade == grade);

			// A fresh info is built from the recipe master, with null as the second argument;
			// every later value in this method is derived from it, so it has to be set first.
			CraftEquipmentInfo = _game.Smithy.CreateCraftEquipmentInfo(master, null);
			// Prefers the info's RequiredEquipment; otherwise it takes the sufficiency only when
			// it is an Equipment, since as yields null for any other implementation.
			var requiredEquipment = CraftEquipmentInfo.RequiredEquipment ?? CraftEquipmentInfo.EquipmentSufficiency as Equipment;
			SmithyEquipment = new SmithyEquipmentModel(CraftEquipmentInfo, DataModels.QuantityDisplayMode.Quantity, requiredEquipment);
			// The thumbnail is made for the hero's item id.
			EquipmentThumbnail = SmithyEquipment.CreateEquipmentContentModel(_game.Valiant.Hero.Item.Id);
			EquipmentAbilities = SmithyEquipment.BaseAbilities.ToIndexedArray();

			EquipmentSufficiency = CraftEquipmentInfo.EquipmentSufficiency;
			// Material sufficiencies become content models that show quantities, and are then
			// turned into an indexed array for binding.
			ItemSufficiencies = CraftEquipmentInfo.CraftSufficiency.ItemSufficiencies.ToItemSufficiencyContentModel(QuantityDisplayMode.Quantity).ToIndexedArray();

			// For a master named Sword at grade 2, the title is Sword, then an opening
			// parenthesis, the FormatGrade text of 2 and a closing parenthesis.
			DialogTitle = String.Format("{0}({1})", master.EquipmentMaster.Info.Name, master.Grade.FormatGrade());
		}

		public void ChangeGrade(int grade)
		{
			// Only a grade that has a recipe for this equipment gets past First in Invalidate;
			// MinGrade and MaxGrade bound the grades that exist.
			Invalidate(grade);
		}

		/// <summary>
		/// The dialog of the recipe's equipment at the recipe's grade, in the running game.
		/// </summary>
		public SmithyCraftEquipmentRecipeDialogModel(EquipmentRecipeMaster recipe)
			: this(MainScene.Current.DialogModelFactory.Game, recipe.EquipmentMasterId, recipe.Grade)
		{
		}

		/// <summary>
		/// The recipe mode the craft page is in.
		/// </summary>
		public EquipmentRecipeType CraftingType { get; set; }

		/// <summary>
		/// The button that asks for the other recipe mode.
		/// </summary>
		public ModeChangeButtonModel ModeChangeButton { get; } = new ModeChangeButtonModel();

		/// <summary>
		/// Its click ends OnClickAsync's task with no grade; until then the task waits.
		/// </summary>
		public class ModeChangeButtonModel
		{
			/// <summary>
			/// There is one task source per button, and OnClickAsync gives every caller the same
			/// task; since a task source completes at most once, every waiter sees the same single
			/// outcome.
			/// </summary>
			private readonly TaskCompletionSource<int?> _clicked = new TaskCompletionSource<int?>();

			public Task<int?> OnClickAsync(UnityEngine.Component waiting)
			{
				return _clicked.Task;
			}
		}

		/// <summary>
		/// The dialog of the equipment's master at the equipment's grade, in the running game.
		/// </summary>
		public SmithyCraftEquipmentRecipeDialogModel(Equipment equipment)
			: this(MainScene.Current.DialogModelFactory.Game, equipment.MasterId, equipment.Grade)
		{
		}

		/// <summary>
		/// Shows the dialog, modal, on the group until it closes; answers the id of the material picked in it
		/// when accepts takes it, else null.
		/// </summary>
		public async Task<int?> ShowAndHideForResult(TaskNavigation.Navigatables.Dialogs.DialogGroup group, Func<int?, bool> accepts)
		{
			var materialId = await group.ShowModalResultDialogAsync<int?>(this);
			// accepts also sees a null id; if it rejects, say, material id 7, the caller gets
			// null, the same as for a dialog closed without a pick.
			return accepts(materialId) ? materialId : null;
		}

		/// <summary>
		/// No request of the server crafts from a picked material: rebuilds the values of the current grade,
		/// so the sufficiencies show the inventory as it is now.
		/// </summary>
		public Task CraftAndRefresh(int materialId)
		{
			// Reusing CurrentGrade keeps the grade the user chose while every value is rebuilt.
			Invalidate(CurrentGrade);
			return Task.CompletedTask;
		}

		/// <summary>
		/// These are plain fields, not properties, because the setters above need ref access to
		/// them.
		/// </summary>
		private struct NotifyRecord
		{
			public int CurrentGrade;
			public string DialogTitle;
			public EquipmentContentModel EquipmentThumbnail;
			public SmithyEquipmentModel SmithyEquipment;
			public IItemSufficiency<Equipment> EquipmentSufficiency;
			public ItemSufficiencyContentModel<DataModels.Material>[] ItemSufficiencies;
			public CraftEquipmentInfo CraftEquipmentInfo;
			public AbilityContentModel[] EquipmentAbilities;
		}
	}
}
