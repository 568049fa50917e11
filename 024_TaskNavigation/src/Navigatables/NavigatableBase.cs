using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using Object = UnityEngine.Object;

namespace TaskNavigation.Navigatables
{
    /// <summary>
    /// A page or dialog: made from the prefab named after its type, given the token of its stay (NavigationToken,
    /// cancelled when it is left) and its data context, then initialised by InitializeIterator.
    /// </summary>
    public abstract class NavigatableBase : CommonView
    {
        public CancellationToken NavigationToken { get; internal set; }

        /// <summary>
        /// Whether it fades in as soon as it is shown, before its data context is set.
        /// </summary>
        public virtual bool HasFadeIn => true;

        protected virtual IEnumerator InitializeIterator(CancellationToken ct)
        {
            yield break;
        }

        /// <summary>
        /// Initialises its data context, where that initialises itself, then runs InitializeIterator.
        /// </summary>
        internal async Task InitializeAsync(CancellationToken ct)
        {
            if (DataContext is IAsyncInitializable model)
                await model.InitializeAsync(ct);
            await TaskHelper.StartCoroutine(InitializeIterator(ct), ct);
        }

        /// <summary>
        /// An active instance of the prefab of viewType under parent, with its token.
        /// </summary>
        internal static NavigatableBase Create(Type viewType, Transform parent, CancellationToken navigationToken)
        {
            var view = (NavigatableBase)Object.Instantiate((Component)Resources.Load(viewType.Name, viewType), parent);
            view.NavigationToken = navigationToken;
            view.gameObject.SetActive(true);
            return view;
        }
    }
}
