using System;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// The model type is given both in the attribute and in IDataContextType, so the two must name
    /// the same model.
    /// </summary>
    [DataContextType(typeof(SmokeEffectContentModel))]
    internal class SmokeEffectContent : CommonView, IDataContextType
    {
        public SmokeEffectContent()
        {
        }

        #region IDataContextType

        System.Type IDataContextType.DataContextType { get { return typeof(SmokeEffectContentModel); } }

        public SmokeEffectContentModel ViewModel
        {
            get { return (SmokeEffectContentModel)this.DataContext; }
        }

        #endregion

        private void OnStart()
        {
            // The handler returns on a null model and has no other effect yet.
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
            });
        }
    }
}
