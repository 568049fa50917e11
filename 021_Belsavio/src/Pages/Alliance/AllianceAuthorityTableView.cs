/*
 * Shows the alliance authority table page: a localized title and back button, a rank icon for each
 * rank image, and a list view whose data context is the array of row models. SetData checks the
 * source type, runs the base handling, then pushes ContentModels and starts loading the rank
 * icons. Later ContentModels changes on the source are pushed again through SourcePropertyChanged.
 * AwaitReturn lets the caller wait for the back button.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using WelneLio;
using WelneLio.UI.Controls;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceAuthorityTablePageModel))]
    public class AllianceAuthorityTableView : CommonView, IAssetConsumer
    {
        [SerializeField] private Text _titleText;

        [SerializeField] private List<Image> _rankImages;

        [SerializeField] private ListView _contentListView;

        [SerializeField] private CommonButton _returnButton;
        
        protected override void StartInternal()
        {
            _titleText.text = ScriptLocalization.TermDefinition.AllianceRankAuthority;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        private void OnDataInitialized(AllianceAuthorityTablePageModel data)
        {
            for(var i = 0; i < _rankImages.Count; i++)
            {
                // Images are ordered by rank starting at 1, so the first image gets rank 1 and the
                // third gets rank 3.
                var rankNumber = i +1;

                // The icon load is started but not awaited, so icons may appear after SetData
                // returns.
                _rankImages[i].SetAllianceRankIconAsync(this.GetAssetManager(), rankNumber);
            }
        }

        [BindingProperty]
        public AllianceAuthorityTableContentModel[] ContentModels
        {
            // The whole array is handed to the list view as its data context rather than item by
            // item.
            set => _contentListView.DataContext = value;
        }

        #region Public Method

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is set before waiting; the returned task completes on the first
            // back click after this call.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }
        #endregion

        public AllianceAuthorityTablePageModel ViewModel => (AllianceAuthorityTablePageModel)DataContext;

        protected override void SetData(object source)
        {
            // A null source is ignored, and so is a call on a component that Unity has already
            // destroyed, since it compares equal to null.
            if (source == null || this == null) return;

            var json = source as AllianceAuthorityTablePageModel;
            if (json == null) { throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.Alliance.AllianceAuthorityTablePageModel"); }

            // The base handling runs before the values are pushed to the controls.
            base.SetData(source);

            SetData(json);
        }

        private void SetData(AllianceAuthorityTablePageModel data)
        {
            this.ContentModels = data.ContentModels;

            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = DataContext as AllianceAuthorityTablePageModel;
            if (viewModel == null) { return; }
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var viewModel = DataContext as AllianceAuthorityTablePageModel;
            if (viewModel == null) { return; }

            // Only a ContentModels change is handled; any other property name is ignored.
            if (e.PropertyName == "ContentModels")
            {
                this.ContentModels = viewModel.ContentModels;
            }
        }
    }
}
