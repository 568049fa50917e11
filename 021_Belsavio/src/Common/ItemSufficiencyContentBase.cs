/*
 * A generic base view for one item-sufficiency cell: once started, it turns each click on the
 * thumbnail into a small OK sound and then pushes this view into _Click, so subclasses add their
 * own click reactions on top.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;


namespace Belsavio.Common
{
    public class ItemSufficiencyContentBase<T> : CommonView, IComposite, IAssetConsumer, IAudioConsumer
        where T : DataModels.IStackable
    {
        [SerializeField]
        protected ContentControl _thumbnailContent;
        [SerializeField]
        protected Image _lackImage;
        [SerializeField]
        protected Tooltip _tooltip;

        protected override void StartInternal()
        {
            base.StartInternal();

            _thumbnailContent.Click
                .Subscribe(() =>
                {
                    this.Play(SoundEffectNames.OkSmall);
                    _Click.OnNext(this);
                });
        }
    }
}
