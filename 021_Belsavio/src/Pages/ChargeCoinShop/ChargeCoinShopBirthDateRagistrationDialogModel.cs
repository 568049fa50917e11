/*
 * Holds the starting date for the birth date dialog. The setter is private and raises a
 * "BirthDate" change notification only when the value actually differs.
 */
using System;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.ChargeCoinShop
{
	public class ChargeCoinShopBirthDateRagistrationDialogModel : DisposeOnDetachingBindableBase
	{
		public DateTimeOffset BirthDate
		{
			get
			{
				return this._birthDate;
			}
			private set
			{
				if (this._birthDate == value)
				{
					return;
				}
				this._birthDate = value;
				this.OnPropertyChanged("BirthDate");
			}
		}



		public ChargeCoinShopBirthDateRagistrationDialogModel(DateTimeOffset birthDate)
		{
			this.BirthDate = birthDate;
		}



		private DateTimeOffset _birthDate;
	}
}
