/*
 * Runs coroutines as tasks while holding a shared SemaphoreSlim, and can show the loading
 * indicator for the whole wait and run. LoadingOn turns the indicator on, WaitAndReleaseAsync only
 * takes the lock, and the generic forms pass the coroutine's result out through a callback. Each
 * run releases the lock and hides the indicator before any failure of the coroutine is rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskNavigation;
using TaskNavigation.Behaviours;
using TaskNavigation.GroupNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigation;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UniRx;

using System.Threading;
using GeneratedCommon.Tasks;

using Belsavio.ResourceModel;
using WelneLio;
using Object = UnityEngine.Object;

namespace Belsavio.Pages
{
    public class LockedLoading
    {
        private readonly SemaphoreSlim _semaphoreSlim;
        private readonly LoadingIndicator _loadingIndicator;

        internal LockedLoading(SemaphoreSlim semaphoreSlim,
            LoadingIndicator loadingIndicator)
        {
            this._semaphoreSlim = semaphoreSlim;
            _loadingIndicator = loadingIndicator;
        }

        public Task LoadingOn(IEnumerator coroutine)
        {
            return TaskHelper.StartCoroutine(LoadingOnIterator(coroutine));
        }

        public Task<T> LoadingOn<T>(Func<Action<T>, IEnumerator> coroutine)
        {
            return TaskHelper.StartCoroutine<T>(c => LoadingOnIterator(c, coroutine));
        }

        public Task WaitAndReleaseAsync(IEnumerator coroutine)
        {
            return TaskHelper.StartCoroutine(LoadingOnIterator(coroutine, false));
        }

        public Task<T> WaitAndReleaseAsync<T>(Func<Action<T>, IEnumerator> coroutine)
        {
            return TaskHelper.StartCoroutine<T>(c => LoadingOnIterator(c, coroutine, false));
        }

        private Task LoadingStart(bool isLoading)
        {
            if (isLoading)
                _loadingIndicator.Loading(true);

            // The indicator goes on before the wait, so it stays visible while a caller queues
            // behind the current holder.
            return _semaphoreSlim.WaitAsync();
        }

        private void LoadingEnd(bool isLoading)
        {
            if (isLoading)
                _loadingIndicator.Loading(false);

            // The lock is released only when the count is 0, so this method never lifts the count
            // above one.
            if (_semaphoreSlim.CurrentCount == 0)
                _semaphoreSlim.Release();
        }

        IEnumerator LoadingOnIterator(IEnumerator coroutine, bool isLoading = true)
        {
            yield return LoadingStart(isLoading);

            var t = TaskHelper.StartCoroutine(coroutine);
            yield return t.Then(_ => { });

            // Cleanup comes before the fault check, so a failing coroutine still frees the lock
            // and hides the indicator.
            LoadingEnd(isLoading);

            if (t.Status == TaskStatus.Faulted)
                throw t.Exception;
        }

        IEnumerator LoadingOnIterator<T>(Action<T> setResult, Func<Action<T>, IEnumerator> coroutine, bool isLoading = true)
        {
            yield return LoadingStart(isLoading);

            var t = TaskHelper.StartCoroutine<T>(coroutine);
            yield return t.Then(_ => { });

            LoadingEnd(isLoading);

            if (t.Status == TaskStatus.Faulted)
                throw t.Exception;

            // The result reaches the caller only when the coroutine did not fault; a faulted
            // coroutine throws before this point.
            setResult(t.Result);
        }

        /// <summary>
        /// Holds the lock, with the loading indicator, for the given time.
        /// </summary>
        public Task Play(float seconds)
        {
            // Goes through LoadingOn, so the wait shows the indicator and holds the semaphore for
            // the whole duration.
            return LoadingOn(PlayIterator(seconds));
        }

        IEnumerator PlayIterator(float seconds)
        {
            yield return new WaitForSeconds(seconds);
        }
    }
}
