/*
 * Holds a bindable description text for a terms-of-service dialog and, on request, passes the
 * stored link unchanged to Unity's Application.OpenURL.
 */
using GeneratedCommon.Data;
using UnityEngine;

namespace Belsavio
{
    public class TermsOfServiceDialogModel : BindableBase
    {
        struct NotifyRecord
        {
            public string Discription;
        }

        /// <summary>
        /// Backing storage for the notifying property; SetProperty writes into its field by
        /// reference and raises the change event.
        /// </summary>
        NotifyRecord _value;

        public TermsOfServiceDialogModel(string discription, string termsOfServiceUrl)
        {
            Discription = discription;
            _termsOfServiceUrl = termsOfServiceUrl;
        }

        /// <summary>
        /// Set once by the constructor and read only by OpenTermsOfServiceUrl.
        /// </summary>
        string _termsOfServiceUrl;

        static readonly System.ComponentModel.PropertyChangedEventArgs DiscriptionProperty = new System.ComponentModel.PropertyChangedEventArgs("Discription");
        public string Discription
        {
            get { return _value.Discription; }
            set { SetProperty(ref _value.Discription, value, DiscriptionProperty); }
        }

        public void OpenTermsOfServiceUrl()
        {
            Application.OpenURL(_termsOfServiceUrl);
        }
    }
}
