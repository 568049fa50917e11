using System;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// The image to share, as GenerateValooForShare made it last.
    /// </summary>
    public class ShareModalModel
    {
        public Sprite Image { get; } = ImageExtensions.ValooShareImage;
    }

    /// <summary>
    /// Shows the image to share; the close button closes it.
    /// </summary>
    [DataContextType(typeof(ShareModalModel))]
    public class ShareModal : DialogBase, IDataContextType
    {
        [SerializeField] private Image _image = default;
        [SerializeField] private CommonButton _closeButton = default;

        Type IDataContextType.DataContextType { get { return typeof(ShareModalModel); } }

        public ShareModalModel ViewModel { get { return (ShareModalModel)DataContext; } }

        protected override void StartInternal()
        {
            base.StartInternal();
            if (ViewModel != null)
                _image.SetSprite(ViewModel.Image);
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Click.Subscribe(_ => Close());
        }
    }
}
