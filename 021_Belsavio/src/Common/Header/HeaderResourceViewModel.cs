/*
 * Builds one HeaderResourceContentModel per entry in ViewConstants.ResourceTypes, in that order.
 * Once first attached, it refreshes every model once a second.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WelneLio.ComponentModel;
using Belsavio.DataModels;


namespace Belsavio.Common.Header
{
	public class HeaderResourceViewModel : DisposeOnDetachingBindableBase
	{
		private ObservableCollection<HeaderResourceContentModel> _resources = new ObservableCollection<HeaderResourceContentModel>();
		
		public IEnumerable<HeaderResourceContentModel> Resources { get { return _resources; } }

		public HeaderResourceViewModel(ICurrentRepository current)
		{
			foreach (var resourceType in ViewConstants.ResourceTypes)
			{
				var model = new HeaderResourceContentModel(current, resourceType);
				_resources.Add(model);
			}
		}

        /// <summary>
        /// The one-second refresh is registered only on first attach, so models keep their empty
        /// initial values until the first tick.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            
            this.AddIntervalUpdate(UpdateLoop, TimeSpan.FromSeconds(1));
        }

        private void UpdateLoop()
        {
            foreach (var model in _resources)
            {
                model.UpdateCurrent();
            }
        }

	}
}
