using System;
using GeneratedCommon.Data;
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
	/// <summary>
	/// One row of the report list: the outline of a report or a mail, with its check, read and
	/// protect flags.
	/// </summary>
	public class ReportContentModel : BindableBase
	{
		private bool _isChecked;
		private bool _isRead;
		private bool _isProtected;

		public ReportContentModel(ReportGroupModel groupModel, Report outline)
		{
			Outline = outline;
			_isRead = outline.IsRead ?? false;
			_isProtected = outline.IsProtected ?? false;
		}

		public Report Outline { get; private set; }

		public ReportId ReportId => Outline.ReportId;

		public bool IsMail => Outline.IsMail;

		public string Title => Outline.Title;

		public string SubTitle => Outline.SubTitle;

		public DateTimeOffset Date => Outline.Date;

		public bool IsReplied => Outline.IsReplied ?? false;

		public bool IsChecked
		{
			get { return _isChecked; }
			set { SetProperty(ref _isChecked, value); }
		}

		public bool IsRead
		{
			get { return _isRead; }
			set { SetProperty(ref _isRead, value); }
		}

		public bool IsProtected
		{
			get { return _isProtected; }
			set { SetProperty(ref _isProtected, value); }
		}
	}
}
