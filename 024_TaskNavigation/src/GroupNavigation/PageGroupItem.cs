using System;
using TaskNavigation.Navigation;

namespace TaskNavigation.GroupNavigation
{
    /// <summary>
    /// A page group: its key, and how its view model and its page navigator are made.
    /// </summary>
    public class PageGroupItem
    {
        private readonly Func<object> _createViewModel;
        private readonly Func<object, IPageNavigatorBase> _createNavigator;

        private PageGroupItem(string key, Func<object> createViewModel, Func<object, IPageNavigatorBase> createNavigator)
        {
            Key = key;
            _createViewModel = createViewModel;
            _createNavigator = createNavigator;
        }

        public static PageGroupItem Item<TViewModel, TNavigator>(string key, Func<TViewModel> createViewModel, Func<TViewModel, TNavigator> createNavigator)
            where TNavigator : IPageNavigatorBase
        {
            return new PageGroupItem(key, () => createViewModel(), vm => createNavigator((TViewModel)vm));
        }

        public string Key { get; }

        /// <summary>
        /// Entering this group clears the history, so going back can not pass it.
        /// </summary>
        public bool HasNoHistory { get; private set; }

        public PageGroupNavigator Navigator { get; set; }

        public PageGroupItem WithoutHistory()
        {
            HasNoHistory = true;
            return this;
        }

        public object CreateViewModel() => _createViewModel();

        public IPageNavigatorBase CreateNavigator(object viewModel) => _createNavigator(viewModel);
    }
}
