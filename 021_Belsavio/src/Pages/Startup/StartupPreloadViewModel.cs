/*
 * Holds the preload screen's state: download progress and the tips to display. The constructor
 * seeds Progress from the preloader's current loading info. After the first attach, every update
 * from the preloader is forwarded to Progress, which raises change notification for the view. Tips
 * keep only image tips: returning players get them shuffled, newcomers get them in master order,
 * and at most MaxCount are kept.
 */
namespace Belsavio.Pages.Startup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Belsavio.DataModels;
    using Belsavio.Models;
    using WelneLio;
    using WelneLio.Common;
    using WelneLio.ComponentModel;
    using WelneLio.Inventories;
    using WelneLio.Loader;
    using UniRx;

    public class StartupPreloadViewModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Retry count handed to PreloadAllAsync along with the confirm callback.
        /// </summary>
        public const int AutoRetryCount = 3;

        private Fraction<int> _progress;

        private readonly AssetBundlePreloader _preloader;

        public StartupPreloadViewModel(AssetBundlePreloader preloader, bool isNewcomer, SmallMasterLoadingTips tips)
        {
            this._preloader = preloader;

            // Seeds progress so that the view can draw it before any update arrives.
            this.Invalidate(this._preloader.LoadingInfo.Item);

            this.IsNewcomer = isNewcomer;
            this.BackgroundImageId = tips.BackgroundImageId;
            IEnumerable<LoadingTipsMasterImage> result = tips.LoadingTipsMasters.OfType<LoadingTipsMasterImage>();

            if (!isNewcomer)
            {
                var random = new Random();
                // Each element gets a random key, so every construction gives a different order.
                result = result.OrderBy(_ => random.Next());
            }

            // Take keeps every tip when MaxCount exceeds their number.
            this.Tips = result.Take(tips.MaxCount).ToArray();
        }

        public Fraction<int> Progress
        {
            get => this._progress;
            private set => this.SetProperty(ref this._progress, value, nameof(this.Progress));
        }

        public bool IsNewcomer { get; private set; }

        public LoadingTipsMaster[] Tips { get; private set; }

        public int BackgroundImageId { get; private set; }

        protected override void OnFirstAttaching()
        {
            // Subscribed on the first attach only, and disposed with Disposables.
            this.Disposables.Add(this._preloader.LoadingInfo.ItemUpdated()
                .Subscribe(x => this.Invalidate(x)));
        }

        private void Invalidate(Fraction<int> x)
        {
            this.Progress = x;
        }

        internal Task PreloadAsync(Func<GeneratedCommon.Api.ConfirmRetryArg, Task<bool>> confirmRetryAsync)
        {
            return this._preloader.PreloadAllAsync(AutoRetryCount, confirmRetryAsync);
        }
    }
}
