/*
 * A modal dialog for entering a birth date with up and down steppers for year, month and day,
 * which closes with the chosen date on OK. The model supplies the starting date through SetData or
 * a "BirthDate" change notification, and that value is copied into the BirthDate property. After
 * that the steppers edit only the dialog's own _birthDate. Every edit goes through SetBirthDate,
 * which keeps the day inside the month, and then through the BirthDate setter, which rewrites the
 * three value texts.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Belsavio.Pages.ChargeCoinShop
{
	[DataContextType(typeof(ChargeCoinShopBirthDateRagistrationDialogModel))]
	public class ChargeCoinShopBirthDateRagistrationDialog : ResultDialogBase<DateTimeOffset?>, IDataContextType
	{
		/// <summary>
		/// Holds the widgets of one date field: its number text, its caption, and its step buttons.
		/// It is a struct, but its members are references to UI objects, so _year.Label.text
		/// changes the shared Text and not a copy.
		/// </summary>
		[Serializable]
		private struct BirthDateProperty
		{
			public Text Value
			{
				get
				{
					return this._value;
				}
				set
				{
					this._value = value;
				}
			}



			public Text Label
			{
				get
				{
					return this._label;
				}
				set
				{
					this._label = value;
				}
			}



			public CommonButton UpButton
			{
				get
				{
					return this._upButton;
				}
				set
				{
					this._upButton = value;
				}
			}



			public CommonButton DownButton
			{
				get
				{
					return this._downButton;
				}
				set
				{
					this._downButton = value;
				}
			}



			[SerializeField]
			private Text _value;



			[SerializeField]
			private Text _label;



			[SerializeField]
			private CommonButton _upButton;



			[SerializeField]
			private CommonButton _downButton;
		}



		[SerializeField]
		private Text _titleText;



		[SerializeField]
		private Text _messageText;



		[SerializeField]
		private ChargeCoinShopBirthDateRagistrationDialog.BirthDateProperty _year;



		[SerializeField]
		private ChargeCoinShopBirthDateRagistrationDialog.BirthDateProperty _month;



		[SerializeField]
		private ChargeCoinShopBirthDateRagistrationDialog.BirthDateProperty _day;



		[SerializeField]
		private List<Text> _warningTexts;



		[SerializeField]
		private List<CommonButton> _footerButtons;



		/// <summary>
		/// The working date that the steppers edit and that OK returns; nothing here writes it back
		/// to the model.
		/// </summary>
		private DateTimeOffset _birthDate;



		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(ChargeCoinShopBirthDateRagistrationDialogModel);
			}
		}



		/// <summary>
		/// _footerButtons must hold at least two entries, with cancel at index 0 and OK at index 1.
		/// </summary>
		private CommonButton CancelButton
		{
			get
			{
				return this._footerButtons[0];
			}
		}



		private CommonButton OkButton
		{
			get
			{
				return this._footerButtons[1];
			}
		}



		protected override void OnInitialized(CancellationToken ct)
		{
			this._titleText.text = ScriptLocalization.TermDefinition_ChargeCoinShopBirthDateRagistrationDialog.AgeVerification;
			this._messageText.text = ScriptLocalization.TermDefinition_ChargeCoinShopBirthDateRagistrationDialog.AgeVerificationEnterYourBirthDate;
			this._warningTexts[0].text = ScriptLocalization.TermDefinition_ChargeCoinShopBirthDateRagistrationDialog.AgeVerificationIsFinal;
			this._year.Label.text = ScriptLocalization.TermDefinition_ChargeCoinShopBirthDateRagistrationDialog.Year;
			this._month.Label.text = ScriptLocalization.TermDefinition_ChargeCoinShopBirthDateRagistrationDialog.Month;
			this._day.Label.text = ScriptLocalization.TermDefinition_ChargeCoinShopBirthDateRagistrationDialog.Day;
			this._year.UpButton.Click.Subscribe(delegate(ViewEventPattern _)
			{
				this.RotateBirthYears(1);
			});
			this._year.DownButton.Click.Subscribe(delegate(ViewEventPattern _)
			{
				this.RotateBirthYears(-1);
			});
			this._month.UpButton.Click.Subscribe(delegate(ViewEventPattern _)
			{
				this.RotateBirthMonths(1);
			});
			this._month.DownButton.Click.Subscribe(delegate(ViewEventPattern _)
			{
				this.RotateBirthMonths(-1);
			});
			this._day.UpButton.Click.Subscribe(delegate(ViewEventPattern _)
			{
				this.RotateBirthDays(1);
			});
			this._day.DownButton.Click.Subscribe(delegate(ViewEventPattern _)
			{
				this.RotateBirthDays(-1);
			});
			this._warningTexts[1].text = ScriptLocalization.TermDefinition_ChargeCoinShopBirthDateRagistrationDialog.GainedParentalApproval;
			this.CancelButton.Sound = SoundEffectNames.Cancel;
			this.CancelButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;
			this.CancelButton.Click.Subscribe(delegate(ViewEventPattern _)
			{
				// Closes without passing a value; OK below passes the date.
				base.Close();
			});
			this.OkButton.Sound = SoundEffectNames.Ok;
			this.OkButton.Label = ScriptLocalization.TermDefinition_Common.Decision;
			this.OkButton.Click.Subscribe(delegate(ViewEventPattern _)
			{
				base.Close(new DateTimeOffset?(this.BirthDate));
			});
		}



		/// <summary>
		/// Wraps the year within 1900 to 2100 instead of stopping: 2100 plus 1 gives 1900.
		/// SetBirthDate then shortens the day if needed, so 29 February 2024 plus one year becomes
		/// 28 February 2025.
		/// </summary>
		private void RotateBirthYears(int addYears)
		{
			int num = this.BirthDate.Year + addYears;
			int num2 = 1900;
			int num3 = 2100;
			if (num < num2)
			{
				num = num3;
			}
			else if (num > num3)
			{
				num = num2;
			}
			this.SetBirthDate(num, this.BirthDate.Month, this.BirthDate.Day);
		}



		/// <summary>
		/// Wraps the month between 1 and 12: a step below 1 goes to 12, and a step above 12 goes to
		/// 1. Going from 31 January to February ends on day 28 or 29 through the clamp in
		/// SetBirthDate.
		/// </summary>
		private void RotateBirthMonths(int addMonths)
		{
			int num = this.BirthDate.Month + addMonths;
			if (num < 1)
			{
				num = 12;
			}
			else if (num > 12)
			{
				num = 1;
			}
			this.SetBirthDate(this.BirthDate.Year, num, this.BirthDate.Day);
		}



		/// <summary>
		/// Wraps the day within the length of the current month. On 28 February 2023, plus one
		/// gives 29, which is more than 28 and so becomes 1. Day 1 minus one becomes 28.
		/// </summary>
		private void RotateBirthDays(int addDays)
		{
			int year = this.BirthDate.Year;
			int month = this.BirthDate.Month;
			int num = this.BirthDate.Day + addDays;
			int num2 = DateTime.DaysInMonth(year, month);
			if (num > num2)
			{
				num = 1;
			}
			else if (num < 1)
			{
				num = num2;
			}
			this.SetBirthDate(year, month, num);
		}



		/// <summary>
		/// Cuts the day to the month's last day so the DateTime constructor does not throw; for
		/// example, 31 April becomes 30 April. The midnight DateTime has an unspecified kind, so
		/// converting it to DateTimeOffset uses the local time zone's offset.
		/// </summary>
		private void SetBirthDate(int year, int month, int day)
		{
			int num = DateTime.DaysInMonth(year, month);
			if (day > num)
			{
				day = num;
			}
			this.BirthDate = new DateTime(year, month, day, 0, 0, 0);
		}



		[BindingProperty("BirthDate")]
		public DateTimeOffset BirthDate
		{
			get
			{
				return this._birthDate;
			}
			// There is no equality check, so every assignment rewrites all three texts before the
			// value is stored.
			set
			{
				this._year.Value.text = value.Year.ToString();
				this._month.Value.text = value.Month.ToString();
				this._day.Value.text = value.Day.ToString();
				this._birthDate = value;
			}
		}



		public ChargeCoinShopBirthDateRagistrationDialogModel ViewModel
		{
			get
			{
				return (ChargeCoinShopBirthDateRagistrationDialogModel)base.DataContext;
			}
		}



		/// <summary>
		/// A null source returns without any change, and a source of another type throws
		/// InvalidCastException. base.SetData runs before the typed overload, so the DataContext is
		/// already set when BirthDate is copied.
		/// </summary>
		protected override void SetData(object source)
		{
			if (object.Equals(source, null) || this == null)
			{
				return;
			}
			ChargeCoinShopBirthDateRagistrationDialogModel chargeCoinShopBirthDateRagistrationDialogModel = source as ChargeCoinShopBirthDateRagistrationDialogModel;
			if (chargeCoinShopBirthDateRagistrationDialogModel == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.ChargeCoinShop.ChargeCoinShopBirthDateRagistrationDialogModel");
			}
			base.SetData(source);
			this.SetData(chargeCoinShopBirthDateRagistrationDialogModel);
		}



		private void SetData(ChargeCoinShopBirthDateRagistrationDialogModel data)
		{
			this.BirthDate = data.BirthDate;
		}



		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			ChargeCoinShopBirthDateRagistrationDialogModel chargeCoinShopBirthDateRagistrationDialogModel = base.DataContext as ChargeCoinShopBirthDateRagistrationDialogModel;
			if (chargeCoinShopBirthDateRagistrationDialogModel == null)
			{
				return;
			}
		}



		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			ChargeCoinShopBirthDateRagistrationDialogModel chargeCoinShopBirthDateRagistrationDialogModel = base.DataContext as ChargeCoinShopBirthDateRagistrationDialogModel;
			if (chargeCoinShopBirthDateRagistrationDialogModel == null)
			{
				return;
			}
			// Only a "BirthDate" change is handled, and it overwrites any date the user has
			// stepped to.
			string propertyName = e.PropertyName;
			if (propertyName == "BirthDate")
			{
				this.BirthDate = chargeCoinShopBirthDateRagistrationDialogModel.BirthDate;
				return;
			}
		}
	}
}
