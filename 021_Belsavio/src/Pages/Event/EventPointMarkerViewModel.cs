/*
 * Holds one progress marker: an optional point threshold and its position on the progress slider,
 * both fixed once constructed.
 */
using System.Reactive;
using System.Reactive.Linq;
using GeneratedCommon.Data;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UnityEngine;
using UIScrollView = UnityEngine.UI.ScrollRect;

namespace Belsavio.Pages.Event
{
	public partial class EventPointMarkerViewModel : BindableBase
	{
		public EventPointMarkerViewModel(long? point, float progressValue)
		{
			this.Point = point;
			this.ProgressValue = progressValue;
		}

		public long? Point { get; private set; }

		public float ProgressValue { get; private set; }
	}
}
