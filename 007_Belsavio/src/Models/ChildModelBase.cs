/*
 * Base for models that hang off a GameModel. The static Initialize first sets the parent on every
 * child and only then calls each child's Initialize, so setup code can use Parent. Login and
 * logout reach subclasses through the virtual hooks, and logging out also disposes the Disposables
 * container.
 */
using GeneratedCommon;
using Belsavio.DataModels;
using Laziness;
using System.Reactive.Disposables;
using System.Collections.Generic;

namespace Belsavio.Models
{
    public abstract class ChildModelBase
    {

        GameModel _parent;
        protected internal GameModel Parent { get => _parent; private set => _parent = value; }

        protected virtual void Initialize()
        {
        }

        internal void RaiseLoggedIn(GetLoginDataResponse loginData)
        {
            OnLoggedIn(loginData);
        }

        internal void RaiseLoggingOut()
        {
            OnLoggingOut();
            // Runs after OnLoggingOut, so subscriptions held in Disposables are still active while
            // the hook runs.
            _disposables.Dispose();
        }

        protected virtual void OnLoggedIn(GetLoginDataResponse loginData)
        {
        }

        protected virtual void OnLoggingOut()
        {
        }

        LazyMixin<CompositeDisposable> _disposables;
        protected CompositeDisposable Disposables => _disposables.Value;

        internal NotificationModel Notification => Parent.Notification;

        public static IEnumerable<ChildModelBase> Initialize(GameModel parent, params ChildModelBase[] children)
        {
            // Two passes: every child has its Parent before any Initialize runs.
            foreach (var c in children)
            {
                c.Parent = parent;
            }
            foreach (var c in children)
            {
                c.Initialize();
            }
            return children;
        }
    }

}
