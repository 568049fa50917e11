/*
 * A read-only bindable wrapper over an AnnouncementOutline that exposes its fields under
 * view-facing names. Each property reads from Outline on every access rather than storing copies.
 */
using System;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using WelneLio.UI;
using UnityEngine;

namespace Belsavio.Pages.Announcement
{

	public class AnnouncementContentModel
		: BindableBase
	{
		public AnnouncementContentModel(
			AnnouncementOutline outline) : base()
		{
			Outline = outline;
		}

		public AnnouncementOutline Outline { get; private set; }

		public int Id
		{
			get { return Outline.Id; }
		}

		public string Title
		{
			get { return Outline.Title; }
		}

		public AnnouncementType Type
		{
			get { return Outline.AnnouncementType; }
		}

		public DateTimeOffset Date
		{
			get { return Outline.DisplayDate; }
		}

		public string Description
		{
			get { return Outline.Description; }
		}

		/// <summary>
		/// New means not yet read.
		/// </summary>
		public bool IsNew
		{
			get { return !Outline.IsRead; }
		}
		public bool IsImportant
		{
			// A missing importance flag counts as not important.
			get { return Outline.IsImportant ?? false ; }
		}

		/// <summary>
		/// Kept nullable; the row view clears its image when this is null.
		/// </summary>
		public int? ImageId
		{
			get { return Outline.ImageId; }
		}
	}
}
